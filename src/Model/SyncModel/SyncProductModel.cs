/*
 * Holds one product row for syncing. SALE_PRICE is a non-nullable decimal, so a missing price
 * reads as zero. IS_OVER_SALE and REQUIRE_INVENTORY are flags kept as strings, with no values
 * enforced here, and the timestamps read as DateTime.MinValue until set.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// 产品
    /// </summary>
    public class SyncProductModel
    {
        public string PRODUCT_ID
        {
            get;
            set;
        }
        public string PRODUCT_NAME
        {
            get;
            set;
        }
        /// <summary>
        /// This is kept apart from PRODUCT_ID, and nothing here requires the two to match.
        /// </summary>
        public string PRODUCT_BARCODE
        {
            get;
            set;
        }
        public string PRODUCT_TYPE_ID
        {
            get;
            set;
        }
        public string SALE_UNIT
        {
            get;
            set;
        }
        public decimal SALE_PRICE
        {
            get;
            set;
        }
        public string IS_OVER_SALE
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

        public string REQUIRE_INVENTORY
        {
            get;
            set;
        }

    }
}
