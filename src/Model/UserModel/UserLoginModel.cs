/*
 * Holds the logged-in user and store details in static properties, so there is one shared set per
 * application domain. Every reader sees the last values written, and creating an instance carries
 * nothing of its own.
 */
namespace PosCommons.Model.UserModel
{
    public class UserLoginModel
    {
        public static string PARTY_ID { get; set; }
        public static string NAME { get; set; }
        public static string USER_LOGIN_ID { get; set; }
        public static string ROLE_TYPE_ID { get; set; }
        public static string PASSWORD { get; set; }
        public static string PHONE_MOBILE { get; set; }
        public static string PRODUCT_STORE_ID { get; set; }
        public static string STORE_NAME { get; set; }
        public static string ADDRESS { get; set; }
        public static string TELEPHONE { get; set; }

        public static string WINDOW_ID { get; set; }
        public static string SCALE_ID { get; set; }
        public static string PRINT_TEL { get; set; }
        public static string IS_WEIGHT { get; set; }
        public static string GEO_ID { get; set; }
        public static string STORE_STATUS { get; set; }
    }
}
