/*
 * Return payment record derived from BaseModel, keeping orderIdStr, momeStr and priceStr as text
 * beside numeric productNum and grandTotal; non-nullable createdStamp defaults to
 * DateTime.MinValue.
 */
using System;

namespace PosCommons.Model.ReturnModel
{
    public class ReturnPayment : BaseModel
    {
        public string orderIdStr { get; set; }
        public string momeStr { get; set; }
        public string priceStr { get; set; }
        public string orderId { get; set; }
        public string partyId { get; set; }
        public string externalId { get; set; }
        public DateTime createdStamp { get; set; }
        public int productNum { get; set; }
        public decimal grandTotal { get; set; }
        public string orderIntegral { get; set; }
    }
}
