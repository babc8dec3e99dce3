/*
 * Instance-based user and store record; unlike the static UserLoginModel, it has no login id or
 * PASSWORD property but carries CURRENT_PASSWORD, STORE_STATUS_ID and CARRIER_PARTY_ID.
 */
namespace PosCommons.Model.UserModel
{
    public class UserModel
    {
        public string PARTY_ID { get; set; }
        public string NAME { get; set; }
        public string ROLE_TYPE_ID { get; set; }
        public string PHONE_MOBILE { get; set; }
        public string PRODUCT_STORE_ID { get; set; }
        public string STORE_NAME { get; set; }
        public string ADDRESS { get; set; }
        public string TELEPHONE { get; set; }
        public string CURRENT_PASSWORD { get; set; }
        public string STORE_STATUS_ID { get; set; }
        public string PRINT_TEL { get; set; }
        public string CARRIER_PARTY_ID { get; set; }        
        public string GEO_ID { get; set; }   
    }
}
