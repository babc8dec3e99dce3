namespace PosCommons.Model.Temp{
	/// <summary>
	/// One turnover box weighed on receipt; weight and boxWeight are recorded separately.
	/// </summary>
	public class ReceiveBox{	
		/// <summary>
		/// 物料重量
		/// </summary>
		public decimal weight { get; set; }

		/// <summary>
		/// 周转箱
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
		/// 是否传送
		/// </summary>
		public string isSync { get; set; }

        /// <summary>
        /// The source document this box was received against.
        /// </summary>
        public string baseEntry { get; set; }

        /// <summary>
        /// 店铺id
        /// </summary>
        public string productStoreId { get; set; }

	}
}
