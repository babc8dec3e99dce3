/*
 * Sales order header with ids, statuses, monetary totals, posting and pickup dates, and numbered
 * ATTR_NAME text fields. Every amount and date is non-nullable, and most flags and counters are
 * strings.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class OrderHeaderModel
    {
        public string ORDER_ID { get; set; }
        public string EXTERNAL_ID { get; set; }
        public string PRINT_NUM { get; set; }
        public string PRODUCT_STORE_ID { get; set; }
        public string CREATED_BY { get; set; }
        public string STATUS_ID { get; set; }
        public string SALES_CHANNEL_ENUM_ID { get; set; }
        /// <summary>
        /// The four totals are non-nullable decimals, so a missing value reads as 0 rather than
        /// null, and a zero total cannot be told apart from an unset one.
        /// </summary>
        public decimal GRAND_TOTAL { get; set; }
        public decimal DISPLAY_PRICE { get; set; }
        public decimal SALE_AMOUNT { get; set; }
        public decimal MALING_AMOUNT { get; set; }
        public string PARTY_ID { get; set; }
        public string ORDER_INTEGRAL { get; set; }
        public string RETURN_STATUS { get; set; }
        public string WAREHOUSE_STATUS { get; set; }
        public string RETURN_APPLY_STATUS { get; set; }
        public string PRODUCT_PROMO_ID { get; set; }
        /// <summary>
        /// Flag fields such as IS_PEELING are strings, so their values are compared as text rather
        /// than as bool.
        /// </summary>
        public string IS_PEELING { get; set; }
        public string MOVEMENT_TYPE_ID { get; set; }
        public DateTime CREATED_STAMP { get; set; }
        public DateTime LAST_UPDATED_STAMP { get; set; }
        public DateTime POSTING_DATE { get; set; }
        public string ATTR_NAME1 { get; set; }
        public string ATTR_NAME2 { get; set; }
        /// <summary>
        /// PAUSE_IN_DATE is a string, unlike the DateTime stamps above, so any date comparison
        /// needs parsing first.
        /// </summary>
        public string PAUSE_IN_DATE { get; set; }
        public string ATTR_NAME5 { get; set; }
        public string SERIAL_NO { get; set; }
        public string POS_NO { get; set; }
        public string ATTR_NAME6 { get; set; }
        public string ATTR_NAME7 { get; set; }
        public string ATTR_NAME8 { get; set; }
        public string ATTR_NAME9 { get; set; }
        //取货日期
        public DateTime TAKEAWAY_DATE { get; set; }
    }
}
