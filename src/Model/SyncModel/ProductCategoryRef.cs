/*
 * Links a product to a category by their string identifiers, with an int sequence that defaults to
 * zero.
 */
namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// 种类产品关系表
    /// </summary>
    public class ProductCategoryRef
    {
        public int PRODUCT_SEQUENCE
        {
            get;
            set;
        }

        public string PRODUCT_CATEGORY_ID
        {
            get;
            set;
        }
        public string PRODUCT_ID
        {
            get;
            set;
        }
    }
}
