namespace PosCommons.Model.Temp{
	/// <summary>
	/// Same fields as ReceiveBox; the two shapes must stay in step if either one is mapped to the
	/// other.
	/// </summary>
	public class ReceiveCommandBox	{
		
		/// <summary>
		/// 物料重量
		/// </summary>
		public decimal weight { get; set; }

		/// <summary>
		/// 周转箱重量
		/// </summary>
		public decimal boxWeight { get; set; }

		/// <summary>
		/// 关联调拨单
		/// </summary>
		public string docId { get; set; }

		/// <summary>
		/// 周转箱id
		/// </summary>
		public string boxId { get; set; }

		/// <summary>
		/// Kept as text alongside boxId.
		/// </summary>
		public string carryBox { get; set; }

		/// <summary>
		/// 关联单据
		/// </summary>
		public string baseEntry { get; set; }

		/// <summary>
		/// 同步id
		/// </summary>
		public string isSync { get; set; }

		/// <summary>
		/// 店铺id
		/// </summary>
		public string productStoreId { get; set; }
	}
}
