/*
 * Records one takeaway store operation. operateTime and every other field are strings, so times
 * must be parsed before they can be compared.
 */
namespace PosCommons.Model.Temp{
	public class WebstoreOnlineOffline{	
		public string takeawayStoreId { get; set; }

		public string operatePartyId { get; set; }

		public string operateTime { get; set; }

		public string operateResult { get; set; }

		public string operatingStatus { get; set; }

		public string description { get; set; }
	}
}
