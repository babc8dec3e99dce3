/*
 * Refund row with upper-case column names, adding payment, sync, user, transaction, platform,
 * store and posting fields to RefundOrder's data.
 */
using System;

namespace PosCommons.Model.ReturnModel
{
    [Serializable]
    public class RefundOrderModel
    {
        /// <summary>
        /// Non-nullable, so a refund row created without an amount records 0.
        /// </summary>
        public decimal AMOUNT { get; set; }
        public DateTime CREATED_STAMP { get; set; }
        public DateTime LAST_UPDATED_STAMP { get; set; }
        public string LINE_NO { get; set; }
        public string DOC_ID { get; set; }
        /// <summary>
        /// PAYMENT_ID and EXT_PAYMENT_ID are separate string ids, and both are carried on each
        /// refund row.
        /// </summary>
        public string PAYMENT_ID { get; set; }
        public string STYLE { get; set; }
        public string REFUND_STATUS { get; set; }
        public string IS_SYNC { get; set; }
        public string USER_LOGIN_ID { get; set; }
        public string SYS_TRANSACTION_ID { get; set; }
        public string PLATFORM_TYPE { get; set; }
        public string PRODUCT_STORE_ID { get; set; }
        public DateTime POSTING_DATE { get; set; }
        //20200219退款时，支付宝行领域支付和微信等线下码支付方式，需要区分不同的支付方式做退款
        public string EXT_PAYMENT_ID { get; set; }
        public string PAY_NOTE { get; set; }
    }
}
