using System;


namespace PosCommons.Model.Temp{
	/// <summary>
	/// Balance record for a card; surplusAmount is what remains after sales.
	/// </summary>
	public class ValueCardCurrent{	
		/// <summary>
		/// 销售总额
		/// </summary>
		public decimal saleAmount { get; set; }

		/// <summary>
		/// 剩余金额
		/// </summary>
		public decimal surplusAmount { get; set; }

		public DateTime createdStamp { get; set; }

		public DateTime updatedStamp { get; set; }

		/// <summary>
		/// xml中的编号
		/// </summary>
		public string valueCardId { get; set; }

		/// <summary>
		/// 订单编号
		/// </summary>
		public string orderId { get; set; }

		/// <summary>
		/// 门店编号
		/// </summary>
		public string productStoreId { get; set; }

		/// <summary>
		/// 客户编号
		/// </summary>
		public string partyId { get; set; }



	}
}
