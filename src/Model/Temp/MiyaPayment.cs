using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Payment result. All amounts are non-nullable decimals, so a missing amount reads as 0 rather
    /// than null.
    /// </summary>
    public class MiyaPayment
    {
        /// <summary>
        /// 需要支付的总金额
        /// </summary>
        public decimal actualAmount
        {
            get;
            set;
        }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal discountAmount
        {
            get;
            set;
        }

        /// <summary>
        /// 支付宝商家优惠金额
        /// </summary>
        public decimal alipyOrOtherDiscountAmount
        {
            get;
            set;
        }

        /// <summary>
        /// 原始总金额
        /// </summary>
        public decimal originalAmount
        {
            get;
            set;
        }

        /// <summary>
        /// 返回总金额
        /// </summary>
        public decimal refundAmount
        {
            get;
            set;
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime paymentTime
        {
            get;
            set;
        }

        /// <summary>
        /// 支付ID
        /// </summary>
        public string paymentId
        {
            get;
            set;
        }

        /// <summary>
        /// 支付状态
        /// </summary>
        public string status
        {
            get;
            set;
        }

        /// <summary>
        /// 支付说明
        /// </summary>
        public string description
        {
            get;
            set;
        }

        /// <summary>
        /// 创建支付的用户
        /// </summary>
        public string userLoginId
        {
            get;
            set;
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string paytyId
        {
            get;
            set;
        }

        /// <summary>
        /// 系统交易码
        /// </summary>
        public string sysTransactionId
        {
            get;
            set;
        }

        /// <summary>
        /// 获取支付二维码URL
        /// </summary>
        public string qrCodeImageUrl
        {
            get;
            set;
        }

        /// <summary>
        /// 获取支付二维码URL用于重复下单
        /// </summary>
        public string qrCodeContent
        {
            // Holds the QR content itself, kept so the same order can be placed again.
            get;
            set;
        }

        /// <summary>
        /// 获取支付二维码URL
        /// </summary>
        public string qrCodeSimallImageUrl
        {
            get;
            set;
        }

        /// <summary>
        /// 支付平台类型
        /// </summary>
        public string platformType
        {
            get;
            set;
        }

    }
}
