/*
 * Holds one takeaway store's identifiers, platform type, name, operating status and description,
 * all as strings with no checks.
 */
namespace PosCommons.Model.Temp{
	public class TakeawayStore{	
		public string takeawayStoreId { get; set; }

		public string productStoreId { get; set; }

		public string platformTypeId { get; set; }

		public string takeawayStoreName { get; set; }

		public string operatingStatus { get; set; }

		public string description { get; set; }


	}
}
