namespace PosCommons.Model.Temp{
	/// <summary>
	/// Log of a product being put on or taken off sale on a takeaway platform.
	/// </summary>
	public class TakeawayProductOnoffShelve{	
		/// <summary>
		/// Time held as a decimal number rather than as a DateTime.
		/// </summary>
		public decimal operateTime { get; set; }

		public string productId { get; set; }

		/// <summary>
		/// 商店标识
		/// </summary>
		public string productStoreId { get; set; }

		/// <summary>
		/// 商品状态:OFF；ON
		/// </summary>
		public string productStatus { get; set; }

		/// <summary>
		/// 此操作人
		/// </summary>
		public string operatePartyId { get; set; }

		/// <summary>
		/// 操作成功：SUCCESS
		/// </summary>
		public string operateResult { get; set; }

		public string description { get; set; }
	}
}
