/*
 * Holds one tare row carrying product and store identifiers. QUANTITY is a non-nullable decimal,
 * so an unset value reads as zero, and the timestamps read as DateTime.MinValue.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// 同步皮重记录
    /// </summary>
    public class SyncTareModel
    {
        public string PRODUCT_ID
        {
            get;
            set;
        }
        public string PRODUCT_STORE_ID
        {
            get;
            set;
        }
        public decimal QUANTITY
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
