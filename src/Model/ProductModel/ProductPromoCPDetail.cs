/*
 * Pairs a promotion id with a product id, on top of BaseModel's members.
 */
namespace PosCommons.Model.ProductModel
{
    public class ProductPromoCPDetail : BaseModel
    {
        public string PRODUCT_PROMO_ID { get; set; }
        public string PRODUCT_ID { get; set; }
    }
}
