/*
 * Holds a role type identifier, its parent type identifier and a description, with non-nullable
 * timestamps.
 */
using System;


namespace PosCommons.Model.Temp{
	public class RoleType{	
		public DateTime createdStamp { get; set; }

		public DateTime updatedStamp { get; set; }

		public string roleTypeId { get; set; }

		public string parentTypeId { get; set; }

		public string description { get; set; }



	}
}
