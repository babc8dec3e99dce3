/*
 * Discount line for a return document. It mirrors OrderDiscout field for field, with the same
 * types, except that it has no PRODUCT_STORE_ID, so copying from an OrderDiscout drops the store
 * id.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class ReturnOrderDiscout
    {
        public string DOC_ID { get; set; }
        public string STORE_ID { get; set; }
        public string LINE_NO { get; set; }
        public string LINE_NO_BASE_ENTRY { get; set; }
        public string BASE_ENTRY { get; set; }
        public string PRODUCT_ID { get; set; }
        public string PRODUCT_NAME { get; set; }
        public string BAR_CODES { get; set; }
        public string EXT_NO { get; set; }
        public string SERIAL_NO { get; set; }
        public string PROMO_TYPE { get; set; }
        /// <summary>
        /// Nullable, so a line without a promotion amount keeps null rather than 0.
        /// </summary>
        public decimal? PROMO_AMOUNT { get; set; }
        public string PRODUCT_PROMO_ID { get; set; }
        public string UDP1 { get; set; }
        public string UDP2 { get; set; }
        public string UDP3 { get; set; }
        public string UDP4 { get; set; }
        public string IS_SYNC { get; set; }
        public DateTime LAST_UPDATED_STAMP { get; set; }
        public DateTime LAST_UPDATED_TX_STAMP { get; set; }
        public DateTime CREATED_STAMP { get; set; }
        public DateTime CREATED_TX_STAMP { get; set; }
        /// <summary>
        /// Non-nullable like the four stamps above, so unset values read as DateTime.MinValue.
        /// </summary>
        public DateTime POSTING_DATE { get; set; }
    }
}
