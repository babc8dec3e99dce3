/*
 * camelCase return header holding the same fourteen values as the first fourteen columns of
 * ReturnOrderHeadModel.
 */
using System;

namespace PosCommons.Model.ReturnModel
{
    public class ReturnOrderHead
    {
        public decimal returnAmount { get; set; }
        public DateTime createdStamp { get; set; }
        public DateTime lastUpdatedStamp { get; set; }
        public string docId { get; set; }
        public string orderId { get; set; }
        public string userId { get; set; }
        public string docStatus { get; set; }
        public string returnStatus { get; set; }
        public string productStoreId { get; set; }
        public string printNum { get; set; }
        public string approvalUserId { get; set; }
        public string type { get; set; }
        public string memo { get; set; }
        public string isSync { get; set; }
    }
}
