#region

using System;

#endregion

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// Marked serializable so payment lines can be copied or stored as whole objects.
    /// </summary>
    [Serializable]
    public class PaymentModel
    {
        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal SHOULD_AMOUNT { get; set; }
        /// <summary>
        /// 实际支付金额
        /// </summary>
        public decimal MAX_AMOUNT { get; set; }
        /// <summary>
        /// 找零
        /// </summary>
        public decimal CHANGE_AMOUNT { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CREATED_STAMP { get; set; }
        /// <summary>
        /// 最后操作时间
        /// </summary>
        public DateTime LAST_UPDATED_STAMP { get; set; }
        /// <summary>
        /// 支付ID
        /// </summary>
        public string PAYMENT_ID { get; set; }
        /// <summary>
        /// 外部支付ID
        /// </summary>
        public string EXT_PAYMENT_ID { get; set; }
        /// <summary>
        /// 订Id
        /// </summary>
        public string ORDER_ID { get; set; }
        /// <summary>
        /// 付款类型
        /// </summary>
        public string PAYMENT_METHOD_TYPE_ID { get; set; }
        /// <summary>
        /// 定状态
        /// </summary>
        public string STATUS_ID { get; set; }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string PAY_NOTE { get; set; }
        /// <summary>
        /// 退还赠款
        /// </summary>
        public decimal RETURN_AMOUNT { get; set; }
        /// <summary>
        /// 优惠券抵扣金额
        /// </summary>
        public decimal COUPON_AMOUNT { get; set; }
        /// <summary>
        /// 优惠券数量
        /// </summary>
        public decimal COUPON_NUM { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string USER_LOGIN_ID { get; set; }
        /// <summary>
        /// 交易ID
        /// </summary>
        public string SYS_TRANSACTION_ID { get; set; }
        /// <summary>
        /// 支付平台(新零售等)
        /// </summary>
        public string PLATFORM_TYPE { get; set; }
        /// <summary>
        /// 支付明细行号（对应三方支付行号）
        /// </summary>
        public string LINE_NO { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string PRODUCT_STORE_ID { get; set; }
        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime POSTING_DATE { get; set; }
        /// <summary>
        /// 交易单号
        /// </summary>
        public string TRADE_NO { get; set; }

        /// <summary>
        /// 码上送优惠券编码
        /// </summary>
        public string CERTIFICATE_ID { get; set; }

        /// <summary>
        /// 码上送优惠券订单号
        /// </summary>
        public string CER_ORDER_ID { get; set; }
    }
}
