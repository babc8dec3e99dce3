/*
 * Holds one party row for syncing. The identifiers, login identifier, CURRENT_PASSWORD, and the
 * ENABLED and HAS_LOGGED_OUT flags are all strings, and the two timestamps read as
 * DateTime.MinValue until set. Nothing here checks the flag values.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// 人员,供应商
    /// </summary>
    public class SyncParty
    {
        public DateTime UPDATED_STAMP
        {
            set;
            get;
        }
        public DateTime CREATED_STAMP
        {
            set;
            get;
        }
        public string PARTY_ID
        {
            set;
            get;
        }
        public string PARTY_TYPE_ID
        {
            set;
            get;
        }
        public string CURRENT_PASSWORD
        {
            set;
            get;
        }
        public string USER_LOGIN_ID
        {
            set;
            get;
        }
        public string ENABLED
        {
            set;
            get;
        }
        public string HAS_LOGGED_OUT
        {
            set;
            get;
        }
    }
}
