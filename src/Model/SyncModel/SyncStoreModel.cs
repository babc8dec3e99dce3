/*
 * Holds one store row for syncing. The identifier, name, telephone, owner, address, status and the
 * IS_PEELING flag are strings, alongside creation and update timestamps. Nothing here validates
 * the flag or status values, and unset timestamps read as DateTime.MinValue.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// 门店
    /// </summary>
    public class SyncStoreModel
    {
        public string PRODUCT_STORE_ID
        {
            get;
            set;
        }
        public string STORE_NAME
        {
            get;
            set;
        }
        public string TELEPHONE
        {
            get;
            set;
        }

        public string OWNER_PARTY_ID
        {
            get;
            set;
        }
        public string ADDRESS
        {
            get;
            set;
        }
        public string STORE_STATUS_ID
        {
            get;
            set;
        }

        public string IS_PEELING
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
