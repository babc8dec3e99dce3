/*
 * Summary row for a held order: item count and amount total as numbers, while ZD_AMOUNT,
 * PARTY_INTEGRAL and MEMBER_BALANCE are kept as strings.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class PauseOrderHeader
    {
        public int PRODUCT_NUM { get; set; }
        public decimal AMOUNT_SUM { get; set; }
        public DateTime CREATED_STAMP { get; set; }
        public DateTime UPDATED_STAMP { get; set; }
        public string PAUSE_ORDER_ID { get; set; }
        public string PARTY_ID { get; set; }
        public string PARTY_INTEGRAL { get; set; }
        public string ZD_AMOUNT { get; set; }
        public string SALE_TYPE { get; set; }
        public string MEMBER_BALANCE { get; set; }
    }
}
