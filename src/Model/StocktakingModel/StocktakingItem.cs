/*
 * Holds one stocktaking line. The quantity, price and money values are nullable decimals, so a
 * field that was never filled stays null and must be checked before arithmetic. Codes, names and
 * units are strings.
 */
namespace PosCommons.Model.StocktakingModel
{
    public class StocktakingItem
    {
        public string commodityCode { get; set; }

        public string commodityName { get; set; }

        public decimal? piecemeal { get; set; }

        public string unit { get; set; }

        public string unitTypeId { get; set; }

        public decimal? firmOffer { get; set; }

        public decimal? price { get; set; }

        public decimal? firmOfferMoney { get; set; }

        /// <summary>
        /// Mix是混合部分金额盘点Dish盒饭Material物料
        /// </summary>
        public string stocktakingType { get; set; }

        public decimal? inventory{ get; set; }

        public string productCategoryName { get; set; }

        public decimal? bagWeight { get; set; }
    }
}
