/*
 * Links a product to another product by association type, with nullable sequence, quantity and
 * scrap factor values.
 */
namespace PosCommons.Model.ProductModel
{
    public class ProductComponent
    {
        public string productId { get; set; }
        public string productIdTo { get; set; }
        public string productAssocTypeId { get; set; }
        // 该商品替代时的顺序号,若替代商品不够时则依序替代
        public decimal? SEQUENCE_NUM { get; set; }
        public decimal? QUANTITY { get; set; }
        public decimal? SCRAP_FACTOR { get; set; }
    }
}
