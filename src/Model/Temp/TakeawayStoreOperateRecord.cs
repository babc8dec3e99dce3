namespace PosCommons.Model.Temp{
	/// <summary>
	/// Log of store-level operations on a takeaway platform.
	/// </summary>
	public class TakeawayStoreOperateRecord{	
		/// <summary>
		/// Time held as a decimal number, as in TakeawayProductOnoffShelve.
		/// </summary>
		public decimal operateTime { get; set; }

		public string recordId { get; set; }

		/// <summary>
		/// 商店标识
		/// </summary>
		public string productStoreId { get; set; }

		/// <summary>
		/// 操作类型:ONOFF_IN；ONOFF_SHELVEＤＯＷＮ：ORDERIN_ON ,ORDERIN_OFF
		/// </summary>
		public string operateType { get; set; }

		/// <summary>
		/// 此操作人
		/// </summary>
		public string OperatePartyId { get; set; }

		/// <summary>
		/// 操作成功：SUCCESS
		/// </summary>
		public string operateResult { get; set; }

		public string description { get; set; }
	}
}
