/*
 * Holds one line of a sales volume summary. Every field, counts and amounts included, is a string,
 * so totals must be parsed before they can be summed.
 */
namespace PosCommons.Model.SalesFlowModel
{
    public class SalesVolume
    {
        public string serialNum { get; set; }

        public string productId { get; set; }

        public string productName { get; set; }

        public string unit { get; set; }

        public string quality { get; set; }

        public string amount { get; set; }

        public string productCategoryName { get; set; }

        public string productCategoryId { get; set; }

        public string numberOfCopies { get; set; }

        public string distotal { get; set; }
    }
}
