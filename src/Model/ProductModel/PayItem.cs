using System;

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// One payment entered at checkout. Amount fields are decimals, but couponAmount is a string.
    /// </summary>
    public class PayItem
    {
        /// <summary>
        /// 支付列表索引，用于弹层时选择支付方式自动获取这个方式信息
        /// </summary>
        public int payItemIndex { get; set; }

        /// <summary>
        /// 支付ID
        /// </summary>
        public string paymentId { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string payMethod { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal shouldAmount { get; set; }

        /// <summary>
        /// 最大支付金额
        /// </summary>
        public decimal maxAmount { get; set; }

        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal changeAmount { get; set; }

        /// <summary>
        /// 第三方支付ID
        /// </summary>
        public string extPaymentId { get; set; }

        /// <summary>
        /// 状态ID
        /// </summary>
        public string statusId { get; set; }

        /// <summary>
        /// 支付方式类型ID
        /// </summary>
        public string payMethodTypeId { get; set; }

        /// <summary>
        /// 移动支付方式ID
        /// </summary>
        public string mobilePayMethodTypeId { get; set; }

        /// <summary>
        /// 支付备注
        /// </summary>
        public string payNote { get; set; }

        /// <summary>
        /// 优惠金额（注：优惠卷或者抵用卷金额）
        /// </summary>
        public string couponAmount { get; set; }

        /// <summary>
        /// 优惠券和抵用券号码（注：优惠卷或者抵用卷金额）
        /// </summary>
        public string couponNum { get; set; }

        /// <summary>
        /// 是否参与找零（0:是；1:否）
        /// </summary>
        public string isChange { get; set; }

        /// <summary>
        /// 会员卡号（注：会员余额支付使用）
        /// </summary>
        public string memberCard { get; set; }

        /// <summary>
        /// 调用后台支付是否成功
        /// </summary>
        public bool isSuccess { get; set; }

        /// <summary>
        /// 操作人id
        /// </summary>
        public string userLoginId { get; set; }

        /// <summary>
        /// Party linked to this payment.
        /// </summary>
        public string partyId { get; set; }

        /// <summary>
        /// 系统交易号
        /// </summary>
        public string sysTransactionId { get; set; }

        /// <summary>
        /// 平台类型（0:线下;1:线上）
        /// </summary>
        public string platformType { get; set; }

        /// <summary>
        /// 支付备注
        /// </summary>
        public string remarks { get; set; }

        /// <summary>
        /// 支付平台类型【pos 】
        /// </summary>
        public string platform_type { get; set; }

        /// <summary>
        /// 优惠券别名
        /// </summary>
        public string otherName { get; set; }

        /// <summary>
        /// 消费券ID
        /// </summary>
        public string certificateId { get; set; }

        /// <summary>
        /// 消费券核销sourceId
        /// </summary>
        public string cerOrderId { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        public DateTime createdStamp { get; set; }
    }
}
