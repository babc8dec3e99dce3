/*
 * Records one login: user, store, running version, time and network addresses.
 */
namespace PosCommons.Model.UserModel
{
    /// <summary>
    /// 用户登录记录
    /// </summary>
    public class UserLoginRecord
    {

        public string USER_LOGIN_ID { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string CUR_VERSION { get; set; }

        /// <summary>
        /// Stores CREATE_TIME as text, so callers choose its format.
        /// </summary>
        public string CREATE_TIME { get; set; }

        public string EXTERNAL_IP { get; set; }

        public string INTERNAL_IP { get; set; }

        public string MAC_ADDR { get; set; }
    }
}
