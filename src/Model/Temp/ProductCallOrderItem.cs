namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Call order line. packageQuantity is the number of cases and productQuantity the count inside
    /// each case; for example, 3 cases of 12 pieces is 36 pieces in all.
    /// </summary>
    public class ProductCallOrderItem
    {
		/// <summary>
        /// 订购单项Id
        /// </summary>
		public string callOrderItemId { get; set; }


		/// <summary>
        /// 订购单Id
        /// </summary>
		public string callOrderId { get; set; }


		/// <summary>
        /// 商品Id
        /// </summary>
		public string productId { get; set; }


		/// <summary>
        /// 包装数(箱数)
        /// </summary>
		public decimal packageQuantity { get; set; }


		/// <summary>
        /// 商品件数(箱内件数)
        /// </summary>
		public decimal productQuantity { get; set; }


		/// <summary>
        /// 原始价格
        /// </summary>
		public decimal originalPrice { get; set; }


		/// <summary>
        /// 出售价格
        /// </summary>
		public decimal salePrice { get; set; }


		/// <summary>
        /// 单位
        /// </summary>
		public string unit { get; set; }


		/// <summary>
        /// 描述
        /// </summary>
		public string description { get; set; }
    }
}
