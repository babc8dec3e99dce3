/*
 * Holds one product-to-product association row. Its dates, counts and quantity are non-nullable
 * value types, so a source that omits them leaves DateTime.MinValue or zero rather than null.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    public class ProductAssocModel
    {
        public string PRODUCT_ID
        {
            get;
            set;
        }

        public string PRODUCT_ID_TO
        {
            get;
            set;
        }

        public string PRODUCT_ASSOC_TYPE_ID
        {
            get;
            set;
        }
        public DateTime FROM_DATE
        {
            get;
            set;
        }
        public int SEQUENCE_NUM
        {
            get;
            set;
        }
        public decimal QUANTITY
        {
            get;
            set;
        }
        /// <summary>
        /// This is an int, so it cannot hold a fractional value.
        /// </summary>
        public int SCRAP_FACTOR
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
