/*
 * Holds one facility row for syncing. Its identifiers, owner references and name are strings. The
 * creation and update timestamps are non-nullable and read as DateTime.MinValue when unset.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// 仓库
    /// </summary>
    public class SyncFacilityModel
    {
        public string FACILITY_ID
        {
            get;
            set;
        }
        public string FACILITY_TYPE_ID
        {
            get;
            set;
        }
        public string OWNER_PARTY_ID
        {
            get;
            set;
        }
        public string OWNER_STORE_ID
        {
            get;
            set;
        }
        public string FACILITY_NAME
        {
            get;
            set;
        }

        public DateTime CREATED_STAMP
        {
            get;
            set;
        }

        public DateTime UPDATED_STAMP
        {
            get;
            set;
        }
    }
}
