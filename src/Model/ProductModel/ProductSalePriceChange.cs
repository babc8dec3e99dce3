/*
 * Records a product's sale price for a store from a given date under a price rule. The price may
 * be null.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class ProductSalePriceChange
    {
        public string productId { get; set; }
        public decimal? price { get; set; }//0可以用来计算库存交易金额
        public string productStoreId { get; set; }
        public DateTime fromDate { get; set; }
        public string productPriceRuleId { get; set; }
        public DateTime createdStamp { get; set; }
    }
}
