using System;


namespace PosCommons.Model.Temp{
	/// <summary>
	/// Stored-value card; valueCardId is the local number and extValueCardId is the printed card
	/// number.
	/// </summary>
	public class ValueCard{	
		/// <summary>
		/// 储值金
		/// </summary>
		public decimal cashAmount { get; set; }

		public DateTime createdStamp { get; set; }

		public DateTime updatedStamp { get; set; }

		/// <summary>
		/// xml里的编号
		/// </summary>
		public string valueCardId { get; set; }

		/// <summary>
		/// 储值卡卡号
		/// </summary>
		public string extValueCardId { get; set; }

		/// <summary>
		/// 备注
		/// </summary>
		public string cardRemark { get; set; }

		/// <summary>
		/// 密码
		/// </summary>
		public string cardPassword { get; set; }

		/// <summary>
		/// 门店id
		/// </summary>
		public string productStoreId { get; set; }

		/// <summary>
		/// 客户id
		/// </summary>
		public string partyId { get; set; }

		/// <summary>
		/// 1在售，0未售
		/// </summary>
		public string cardStatus { get; set; }



	}
}
