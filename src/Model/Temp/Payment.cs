using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    ///  支付信息
    /// </summary>
    public class Payment
    {
        /// <summary>
        /// 支付应收金额
        /// </summary>
        public decimal shouldAmount { get; set; }

        /// <summary>
        /// 支付最大金额
        /// </summary>
        public decimal maxAmount { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createdStamp { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime lastUpdatedStamp { get; set; }

        /// <summary>
        /// 支付ID
        /// </summary>
        public string paymentId { get; set; }
        /// <summary>
        /// 外部支付ID
        /// </summary>
		public string extPaymentId { get; set; }


		/// <summary>
        /// 订单ID
        /// </summary>
		public string orderId { get; set; }


		/// <summary>
        /// 支付方式
        /// </summary>
		public string paymentMethodTypeId { get; set; }


		/// <summary>
        /// 状态
        /// </summary>
		public string statusId { get; set; }
        /// <summary>
        /// 支付备注
        /// </summary>
		public string payNote { get; set; }
    }
}
