/*
 * Holds one inventory row for syncing. ONHAND and PROMISE are non-nullable decimals, so an unset
 * amount reads as zero and cannot be told apart from a real zero. The identifiers, BASE_ENTRY and
 * IS_SYNC are strings, and the two timestamps read as DateTime.MinValue until set.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// 库存表
    /// INVENTORY_TRANSFER
    /// </summary>
    public class SyncInvenTran
    {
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
        public decimal ONHAND
        {
            get;
            set;
        }
        public decimal PROMISE
        {
            get;
            set;
        }
        public string INVENTORY_TRANSFER_ID
        {
            get;
            set;
        }
        public string UPDATE_USER_ID
        {
            get;
            set;
        }
        public string BASE_ENTRY
        {
            get;
            set;
        }
        public string PRODUCT_STORE_ID
        {
            get;
            set;
        }
        public string FACILITY_ID
        {
            get;
            set;
        }
       
        public string PRODUCT_ID
        {
            get;
            set;
        }
        public string IS_SYNC
        {
            get;
            set;
        }
    }
}
