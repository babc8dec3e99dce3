/*
 * Holds a row of product sales values. Quantities and price are nullable decimals, so a missing
 * value stays null instead of turning into zero.
 */
namespace PosCommons.Model.SalesFlowModel
{
    public class SalesDatas
    {
        public string PRODUCT_ID { get; set; }

        public string PRODUCT_NAME { get; set; }

        public string PRIMARY_UNIT { get; set; }

        public decimal? QUANTITY { get; set; }

        public decimal? RETURN_QUANTITY { get; set; }

        public decimal? SALE_PRICE { get; set; }

        public string PRODUCT_ASSOC_TYPE_ID { get; set; }

        public string PRODUCT_ID1 { get; set; }

        public string PRODUCT_ID_TO { get; set; }
    }
}
