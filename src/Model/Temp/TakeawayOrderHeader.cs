using System;


namespace PosCommons.Model.Temp{
	/// <summary>
	/// Takeaway order header; the fee and invoice flags are held as strings.
	/// </summary>
	public class TakeawayOrderHeader{	
		/// <summary>
		/// 预计送达时间
		/// </summary>
		public DateTime estimateDeliveryTime { get; set; }

		public string orderId { get; set; }

		public string contactMechId { get; set; }

		/// <summary>
		/// 平台
		/// </summary>
		public string platformTypeId { get; set; }

		/// <summary>
		/// Held as text, so parse it before doing any arithmetic.
		/// </summary>
		public string shippingFee { get; set; }

		/// <summary>
		/// 配送电话
		/// </summary>
		public string shipperPhone { get; set; }

		/// <summary>
		/// 备注
		/// </summary>
		public string discription { get; set; }

		/// <summary>
		/// 发票抬头
		/// </summary>
		public string invoiceTitle { get; set; }

		/// <summary>
		/// 电子发票开票状态
		/// </summary>
		public string attrName1 { get; set; }

		/// <summary>
		/// 属性2
		/// </summary>
		public string attrName2 { get; set; }

		/// <summary>
		/// Text flag, kept apart from attrName1.
		/// </summary>
		public string hasInvoiced { get; set; }
	}
}
