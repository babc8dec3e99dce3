using System;


namespace PosCommons.Model.Temp{
	/// <summary>
	/// Receipt header for a stock transfer between stores; docStatus moves through 0 to 3 as
	/// described on that field.
	/// </summary>
	public class ReceiveCommandHeader{	
		/// <summary>
		/// 过账日期，入环日期(无效果)
		/// </summary>
		public DateTime postingDate { get; set; }

		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime createdStamp { get; set; }

		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime updatedStamp { get; set; }

		/// <summary>
		/// 打印次数
		/// </summary>
		public decimal printNum { get; set; }

		/// <summary>
		/// 总额
		/// </summary>
		public decimal amount { get; set; }

		/// <summary>
		/// 单号
		/// </summary>
		public string docId { get; set; }

		/// <summary>
		/// 系统号
		/// </summary>
		public string extSystemNo { get; set; }

		/// <summary>
		/// 第三方单据号
		/// </summary>
		public string extDocNo { get; set; }

		/// <summary>
		/// 0单据申请，已申请。1调拨发送中。2调拨中心已出库，已发货。3申请单再入库，已收货（入环）
		/// </summary>
		public string docStatus { get; set; }

		/// <summary>
		/// 备注
		/// </summary>
		public string memo { get; set; }

		/// <summary>
		/// 入库单状态，Y允许编辑，N不允许编辑
		/// </summary>
		public string status { get; set; }

		/// <summary>
		/// 同步id
		/// </summary>
		public string isSync { get; set; }

		/// <summary>
		/// 基于
		/// </summary>
		public string baseEntry { get; set; }

		/// <summary>
		/// 调拨移动类型id
		/// </summary>
		public string movementTypeId { get; set; }

		/// <summary>
		/// 制单人
		/// </summary>
		public string userId { get; set; }

		/// <summary>
		/// 修改人
		/// </summary>
		public string updateUserId { get; set; }

		/// <summary>
		/// 接受调拨单门店Id
		/// </summary>
		public string productStoreId { get; set; }

		/// <summary>
		/// 发送调拨单门店id
		/// </summary>
		public string productStoreIdFrom { get; set; }
	}
}
