/*
 * Holds the values of one order line with no logic of its own. Every field, prices, paid amounts
 * and discount included, is a string, so arithmetic needs parsing first. An empty or malformed
 * value is only caught when it is parsed.
 */
namespace PosCommons.Model.SalesFlowModel
{
    public class OrderItems
    {
        public string productId { get; set; }

        public string productName { get; set; }

        public string price { get; set; }

        public string unitPrice { get; set; }

        public string quality { get; set; }

        public string shouldPaid { get; set; }

        public string realPaid { get; set; }

        public string discount { get; set; }

        public string number { get; set; }

        public string basePrice { get; set; }

        public string singleProductPromotion { get; set; }

        public string wholeOrderPromotion { get; set; }

        public string promotionName { get; set; }
    }
}
