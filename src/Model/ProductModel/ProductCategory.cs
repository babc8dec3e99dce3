#region


#endregion

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// Product category. categorySequence gives the display order and may be null.
    /// </summary>
    public class ProductCategory
    {
        /// <summary>
        /// 商品类别顺序
        /// </summary>
        public int? categorySequence { get; set; }

        /// <summary>
        /// 商品类别ID
        /// </summary>
        public string productCategoryId { get; set; }

        /// <summary>
        /// 类别类型
        /// </summary>
        public string categoryType { get; set; }

        /// <summary>
        /// 商品类别名称
        /// </summary>
        public string categoryName { get; set; }
    }
}
