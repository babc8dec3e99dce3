using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Call order header. arrivalDate is a DateTime, while operateTime is plain text.
    /// </summary>
    public class ProductCallOrderHeader
    {
		/// <summary>
        /// 到货时间
        /// </summary>
		public DateTime arrivalDate { get; set; }


		/// <summary>
        /// 订购单Id
        /// </summary>
		public string callOrderId { get; set; }


		/// <summary>
        /// 仓库Id
        /// </summary>
		public string productStoreId { get; set; }


        /// <summary>
        /// 订单状态
        /// </summary>
		public string callOrderStatus { get; set; }


		/// <summary>
        /// 操作员Id
        /// </summary>
		public string operatePartyId { get; set; }


		/// <summary>
        /// 操作时间
        /// </summary>
		public string operateTime { get; set; }


		/// <summary>
        /// 描述(载单号)
        /// </summary>
		public string description { get; set; }
    }
}
