#region

using System;

#endregion

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// Result of a third-party payment request. The amounts break the original amount down into the
    /// actual amount paid and the discounts, and the QR fields are filled for code-scan payments.
    /// </summary>
    public class MiyaPaymentModel
    {
        /// <summary>
        /// 实际支付金额
        /// </summary>
        public decimal ACTUAL_AMOUNT { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DISCOUNT_AMOUNT { get; set; }
        /// <summary>
        /// 支付宝返券金额
        /// </summary>
        public decimal ALIPY_OR_OTHER_DISCOUNT_AMOUNT { get; set; }
        /// <summary>
        /// 原始金额
        /// </summary>
        public decimal ORIGINAL_AMOUNT { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal REFUND_AMOUNT { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        public DateTime PAYMENT_TIME { get; set; }
        /// <summary>
        /// 支付ID
        /// </summary>
        public string PAYMENT_ID { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string STATUS { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string DESCRIPTION { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string USER_LOGIN_ID { get; set; }
        /// <summary>
        /// 付款类型
        /// </summary>
        public string PAYTY_ID { get; set; }
        /// <summary>
        /// 交易ID
        /// </summary>
        public string SYS_TRANSACTION_ID { get; set; }
        /// <summary>
        /// QR串URL
        /// </summary>
        public string QR_CODE_IMAGE_URL { get; set; }
        /// <summary>
        /// 二维码内容
        /// </summary>
        public string QR_CODE_CONTENT { get; set; }
        /// <summary>
        /// QR串缩略图的URL
        /// </summary>
        public string QR_CODE_SIMALL_IMAGE_URL { get; set; }
        /// <summary>
        /// 支付平台(新零售等)
        /// </summary>
        public string PLATFORM_TYPE { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string PRODUCT_STORE_ID { get; set; }
        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime POSTING_DATE { get; set; }
    }
}
