/*
 * Holds a party, a store and a role type as strings, with non-nullable creation and update
 * timestamps.
 */
using System;


namespace PosCommons.Model.Temp{
	public class ProductStoreRole{	
		public DateTime createdStamp { get; set; }

		public DateTime updatedStamp { get; set; }

		public string partyId { get; set; }

		public string productStoreId { get; set; }

		public string roleTypeId { get; set; }



	}
}
