/*
 * camelCase return line holding the same thirteen values as the first thirteen columns of
 * ReturnOrderItemModel.
 */
using System;

namespace PosCommons.Model.ReturnModel
{
    public class ReturnOrderItem
    {
        public decimal? unitPrice { get; set; }
        public decimal? returnPrice { get; set; }
        public DateTime createdStamp { get; set; }
        public DateTime lastUpdatedStamp { get; set; }
        public decimal? quantity { get; set; }
        public string docId { get; set; }
        public string lineNo { get; set; }
        public string baseEntry { get; set; }
        public string baseLineNo { get; set; }
        public string productId { get; set; }
        public string batchId { get; set; }
        public string facilityId { get; set; }
        public string memo { get; set; }
    }
}
