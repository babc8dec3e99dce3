namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Links one product to one category; productSequence orders products within that category and
    /// is zero when unset.
    /// </summary>
    public class CategoryProductRef
    {
		/// <summary>
        /// the ordering sequence of products
        /// </summary>
		public int productSequence { get; set; }



		/// <summary>
        /// FK to ProductCategory.ProductCategoryId
        /// </summary>
		public string productCategoryId { get; set; }



		/// <summary>
        /// FK to Product.ProductId
        /// </summary>
		public string productId { get; set; }
    }
}
