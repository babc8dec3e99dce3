/*
 * Return header with upper-case columns, extending the fields of ReturnOrderHead with posting
 * date, member points, party, pickup date, promotion, sale and rounding amounts, and external id.
 */
using System;

namespace PosCommons.Model.ReturnModel
{
    public class ReturnOrderHeadModel
    {
        public decimal RETURN_AMOUNT { get; set; }
        public DateTime CREATED_STAMP { get; set; }
        public DateTime LAST_UPDATED_STAMP { get; set; }
        public string DOC_ID { get; set; }
        public string ORDER_ID { get; set; }
        public string USER_ID { get; set; }
        public string DOC_STATUS { get; set; }
        public string RETURN_STATUS { get; set; }
        public string PRODUCT_STORE_ID { get; set; }
        public string PRINT_NUM { get; set; }
        public string APPROVAL_USER_ID { get; set; }
        public string TYPE { get; set; }
        public string MEMO { get; set; }
        public string IS_SYNC { get; set; }
        public DateTime POSTING_DATE { get; set; }
        /// <summary>
        /// Nullable, unlike RETURN_AMOUNT, so a return without member points keeps null.
        /// </summary>
        public decimal? MEMBER_POINT_AMOUNT { get; set; }
        //会员销售退货时，退货表多需要存储两个字段：PARTY_ID  TAKEAWAY_DATE
        public string PARTY_ID { get; set; }
        /// <summary>
        /// Non-nullable, so an unset pickup date reads as DateTime.MinValue.
        /// </summary>
        public DateTime TAKEAWAY_DATE { get; set; }
        // 退货商品classification保存yd_product_promo_id
        public string PRODUCT_PROMO_ID { get; set; }
        /// <summary>
        /// SALE_AMOUNT and MALING_AMOUNT are nullable here, while OrderHeaderModel holds the same
        /// names as non-nullable decimals.
        /// </summary>
        public decimal? SALE_AMOUNT { get; set; }
        public decimal? MALING_AMOUNT { get; set; }
        //20190903原单退货时需求 退货抹零清单(erp退款的时候实收取整验证)， 指销售价格延抹零方向取整
        public string EXTERNAL_ID { get; set; }
    }
}
