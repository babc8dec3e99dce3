/*
 * Holds one row linking a party to a store under a role type, all three as string identifiers. The
 * creation and update timestamps read as DateTime.MinValue until set.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// 基本信息
    /// </summary>
    public class SyncProductStoreRole
    {
        public DateTime CREATED_STAMP
        {
            set;
            get;
        }
        public DateTime UPDATED_STAMP
        {
            set;
            get;
        }
        public string PARTY_ID
        {
            set;
            get;
        }
        public string PRODUCT_STORE_ID
        {
            set;
            get;
        }
        public string ROLE_TYPE_ID
        {
            set;
            get;
        }
    }
}
