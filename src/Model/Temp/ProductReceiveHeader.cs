using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Goods receipt header. arrivalTime is a DateTime, while operateTime is plain text.
    /// </summary>
    public class ProductReceiveHeader
    {
		/// <summary>
        /// 到货时间
        /// </summary>
		public DateTime arrivalTime { get; set; }


		/// <summary>
        /// 到货单Id
        /// </summary>
		public string receiveId { get; set; }


		/// <summary>
        /// 店铺Id
        /// </summary>
		public string productStoreId { get; set; }


		/// <summary>
        /// 订单状态
        /// </summary>
		public string receiveStatus { get; set; }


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


		/// <summary>
        /// 送货人
        /// </summary>
		public string deliverPartyId { get; set; }
    }
}
