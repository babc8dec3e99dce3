/*
 * Holds one line row for syncing. Quantities, price and line numbers are non-nullable decimals
 * that read as zero when unset. Because the line numbers are decimals, they need conversion before
 * use as integer indexes. DOC_ID, PRODUCT_ID and the two facility identifiers are strings.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// DELIVERY_COMMAND_ITEM
    /// </summary>
    public class SyncDeliCommItem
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

        public decimal QUANTITY
        {
            get;
            set;
        }
        public decimal MINOR_QUANTITY
        {
            get;
            set;
        }

        public decimal DELIVERY_QUANTITY
        {
            get;
            set;
        }

        public decimal BASE_LINE_NO
        {
            get;
            set;
        }

        public decimal LINE_NO
        {
            get;
            set;
        }

        public decimal PRICE
        {
            get;
            set;
        }

        /// <summary>
        /// Has the same name as the header type's DOC_ID, the only identifier the two types share.
        /// </summary>
        public string DOC_ID
        {
            get;
            set;
        }

        public string PRODUCT_ID
        {
            get;
            set;
        }

        public string FACILITY_ID
        {
            get;
            set;
        }

        public string FACILITY_ID_TO
        {
            get;
            set;
        }
    }
}
