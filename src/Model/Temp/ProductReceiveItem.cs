using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Receipt line, keyed by receiveItemId and linked to its header by receiveId.
    /// </summary>
    public class ProductReceiveItem
    {
		public string receiveItemId { get; set; }


		public string receiveId { get; set; }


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
        /// 箱条码
        /// </summary>
		public string boxNumber { get; set; }


		/// <summary>
        /// 单位
        /// </summary>
		public string unit { get; set; }


		/// <summary>
        /// 描述
        /// </summary>
		public string description { get; set; }


		/// <summary>
        /// 创建时间
        /// </summary>
		public DateTime createDate { get; set; }
    }
}
