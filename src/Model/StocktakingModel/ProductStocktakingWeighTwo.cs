using System;

namespace Stocktaking
{
    /// <summary>
    /// 扫描盘点的商品行，对应表 PRODUCT_STOCKTAKING_WEIGH_TWO
    /// </summary>
    public class ProductStocktakingWeighTwo
    {
        public string DOC_ID { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string PRODUCT_ID { get; set; }

        public string PRODUCT_NAME { get; set; }

        public string BAR_CODE { get; set; }

        public decimal? QUANTITY { get; set; }

        public decimal? PRICE { get; set; }

        public string UNIT { get; set; }

        public string IS_SYNC { get; set; }

        public DateTime CREATED_STAMP { get; set; }
    }
}
