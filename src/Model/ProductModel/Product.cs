#region

using System;

#endregion

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// Product master data used at the till. The rounding fields control how the line amount is
    /// rounded off.
    /// </summary>
    public class Product
    {
        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal? salePrice { set; get; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime? updatedStamp { set; get; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string productId { set; get; }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string productBarcode { set; get; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string productName { set; get; }

        /// <summary>
        /// 商品单位
        /// </summary>
        public string saleUnit { set; get; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public string productTypeId { set; get; }

        /// <summary>
        /// 商品助记符
        /// </summary>
        public string mnemonicCode { set; get; }

        /// <summary>
        ///  抹零方式
        /// </summary>
        public string malingWay { set; get; }

        /// <summary>
        ///  抹零位数
        /// </summary>
        public int? malingDigits { set; get; }

        /// <summary>
        /// 销售单位名称
        /// </summary>
        public string unitName { set; get; }
        /// <summary>
        /// 存储别名的
        /// </summary>
        public string otherName { get; set; }

        /// <summary>
        /// 上层类目
        /// </summary>
        public string productCategoryName { set; get; }
        /// <summary>
        /// 简称
        /// </summary>
        public string abbreviation { get; set; }
    }
}
