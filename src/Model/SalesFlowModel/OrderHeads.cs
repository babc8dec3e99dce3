/*
 * Holds a sale header's values with no logic of its own. Every field, amounts and date included,
 * is a string, so any parsing falls to the code that reads it.
 */
namespace PosCommons.Model.SalesFlowModel
{
    public class OrderHeads
    {
        public string saleNum { get; set; }

        public string saleDate { get; set; }

        public string salesClerk { get; set; }

        public string transactionType { get; set; }

        public string paymentMethod { get; set; }

        public string amount { get; set; }

        public string paidAmount { get; set; }

        public string amountAfterShed { get; set; }

        public string serialNo { get; set; }
    }
}
