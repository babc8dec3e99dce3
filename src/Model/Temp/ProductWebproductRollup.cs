/*
 * Pairs a product identifier with takeaway product and store identifiers and a description, all
 * strings.
 */
namespace PosCommons.Model.Temp{
	public class ProductWebproductRollup{	
		public string productId { get; set; }

		public string takeawayProductId { get; set; }

		public string takeawayStoreId { get; set; }

		public string description { get; set; }



	}
}
