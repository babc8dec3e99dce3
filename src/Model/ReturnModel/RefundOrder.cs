/*
 * camelCase refund line with amount, stamps, line and document ids, style and refund status;
 * RefundOrderModel holds these plus more.
 */
using System;

namespace PosCommons.Model.ReturnModel
{
    public class RefundOrder
    {
        public decimal amount { get; set; }
        public DateTime createdStamp { get; set; }
        public DateTime lastUpdatedStamp { get; set; }
        public string lineNo { get; set; }
        public string docId { get; set; }
        public string style { get; set; }
        public string refundStatus { get; set; }
    }
}
