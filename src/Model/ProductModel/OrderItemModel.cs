using System;

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// One sales order line with prices, discount, quantities, promotion and gift markers, and
    /// warehouse identifiers.
    /// </summary>
    public class OrderItemModel
    {
        public string ORDER_ID { get; set; }
        public string ORDER_ITEM_SEQ_ID { get; set; }
        public string EXTERNAL_ID { get; set; }
        public string PRODUCT_ID { get; set; }
        public string PRODUCT_NAME { get; set; }
        public decimal? DISPLAY_PRICE { get; set; }
        public decimal? BASE_PRICE { get; set; }
        public decimal? UNIT_PRICE { get; set; }
        public decimal? DISCOUNT_AMOUNT { get; set; }
        public string ITEM_INTEGRAL { get; set; }
        /// <summary>
        /// QUANTITY and MINOR_QUANTITY are strings while RETURN_QUANTITY is decimal?, so quantity
        /// arithmetic must parse these first; a parse of "1.5" gives 1.5.
        /// </summary>
        public string QUANTITY { get; set; }
        public string MINOR_QUANTITY { get; set; }
        public decimal? RETURN_QUANTITY { get; set; }
        public string FACILITY_ID { get; set; }
        public string BATCH_ID { get; set; }
        public string PROMO_ID { get; set; }
        public string IS_MAIN { get; set; }
        public string IS_GIFT { get; set; }
        public decimal? SALE_AMOUNT { get; set; }
        public decimal? PRODUCT_UNIT_PRICE { get; set; }
        public decimal? ORIGINAL_AMOUNT { get; set; }
        /// <summary>
        /// ATTR_NAME1 is decimal? while the other ATTR_NAME fields are strings, so it cannot be
        /// handled in the same way as its siblings.
        /// </summary>
        public decimal? ATTR_NAME1 { get; set; }
        public string ATTR_NAME2 { get; set; }
        public string ATTR_NAME3 { get; set; }
        public string ATTR_NAME4 { get; set; }
        public string ATTR_NAME5 { get; set; }
        public string ATTR_NAME6 { get; set; }
        public string ATTR_NAME7 { get; set; }
        public string PRODUCT_STORE_ID { get; set; }
        /// <summary>
        /// Non-nullable, so an unset posting date reads as DateTime.MinValue.
        /// </summary>
        public DateTime POSTING_DATE { get; set; }
    }
}
