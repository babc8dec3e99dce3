/*
 * Return line with upper-case columns, extending ReturnOrderItem's fields with sync, member
 * points, product name, BOM and discount amounts, promotion ids, store, posting date and gift
 * flag.
 */
using System;

namespace PosCommons.Model.ReturnModel
{
    public class ReturnOrderItemModel
    {
        public decimal? UNIT_PRICE { get; set; }
        public decimal? RETURN_PRICE { get; set; }
        public DateTime CREATED_STAMP { get; set; }
        public DateTime LAST_UPDATED_STAMP { get; set; }
        public decimal? QUANTITY { get; set; }
        public string DOC_ID { get; set; }
        public string LINE_NO { get; set; }
        public string BASE_ENTRY { get; set; }
        /// <summary>
        /// BASE_LINE_NO is a string, unlike DeliveryItemModel's int? BASE_LINE_NO, so values from
        /// the two match only after conversion.
        /// </summary>
        public string BASE_LINE_NO { get; set; }
        public string PRODUCT_ID { get; set; }
        public string BATCH_ID { get; set; }
        public string FACILITY_ID { get; set; }
        public string MEMO { get; set; }
        public string IS_SYNC { get; set; }
        /// <summary>
        /// MEMBER_POINT is nullable, so lines without points keep null rather than 0.
        /// </summary>
        public decimal? MEMBER_POINT { get; set; }
        public string PRODUCT_NAME { get; set; }
        public decimal? BOM_AMOUNT { get; set; }
        public decimal? DISCOUNT_AMOUNT { get; set; }
        public string PRODUCT_PROMO_ID { get; set; } // 原始单序号
        public string PRODUCT_STORE_ID { get; set; }
        public DateTime POSTING_DATE { get; set; }
        /// <summary>
        /// BASE_PRICE is nullable, like UNIT_PRICE and RETURN_PRICE, so a missing price stays null.
        /// </summary>
        public decimal? BASE_PRICE { get; set; }
        public string PROMO_ID { get; set; }
        public decimal? ATTR_NAME1 { get; set; } // 基核价
        public decimal? SALE_AMOUNT { get; set; } // 网售价
        public string IS_GIFT { get; set; } // 是否赠品
    }
}
