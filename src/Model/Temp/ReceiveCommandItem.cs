using System;


namespace PosCommons.Model.Temp{
	/// <summary>
	/// One line of a transfer receipt; receiveQuantity is recorded separately from the ordered
	/// quantity.
	/// </summary>
	public class ReceiveCommandItem{	
		/// <summary>
		/// 创建时间
		/// </summary>
		
		public DateTime createdStamp { get; set; }

		/// <summary>
		/// 更新时间
		/// </summary>
		public DateTime updatedStamp { get; set; }

		/// <summary>
		/// 数量
		/// </summary>
		public decimal quantity { get; set; }

		/// <summary>
		/// 辅助单位数量
		/// </summary>
		public decimal minorQuantity { get; set; }

		/// <summary>
		/// 基本单位数量
		/// </summary>
		public decimal primaryUnit { get; set; }

		/// <summary>
		/// 收货数量
		/// </summary>
		public decimal receiveQuantity { get; set; }

		/// <summary>
		/// 基于行号
		/// </summary>
		public decimal baseLineNo { get; set; }

		/// <summary>
		/// 行号
		/// </summary>
		public decimal lineNo { get; set; }

		/// <summary>
		/// 单价
		/// </summary>
		public decimal price { get; set; }

		/// <summary>
		/// 单号
		/// </summary>
		public string docId { get; set; }

		/// <summary>
		/// 基于单号
		/// </summary>
		public string baseEntry { get; set; }

		/// <summary>
		/// 备注
		/// </summary>
		public string memo { get; set; }

		/// <summary>
		/// 产品id
		/// </summary>
		public string productId { get; set; }

		/// <summary>
		/// 发送仓库id
		/// </summary>
		public string facilityId { get; set; }

		/// <summary>
		/// 接受仓库id
		/// </summary>
		public string facilityIdFrom { get; set; }

		/// <summary>
		/// 辅助单位
		/// </summary>
		public string minorUnit { get; set; }

		/// <summary>
		/// 批次号
		/// </summary>
		public string batchId { get; set; }

		/// <summary>
		/// 同步id
		/// </summary>
		public string isSync { get; set; }

		/// <summary>
		/// 周转箱id
		/// </summary>
		public string boxId { get; set; }
	}
}
