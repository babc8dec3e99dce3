using System;
namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// 口味文件实体
    /// </summary>
    public class ZyStoreTasteTemp
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productId { set; get; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string productName { set; get; }
        /// <summary>
        /// 口味
        /// </summary>
        public string taste { set; get; }
        /// <summary>
        /// 状态(同步，不同步)
        /// </summary>
        public string status { set; get; }
        /// <summary>
        /// 配方(专用三种餐)
        /// </summary>
        public string formulaType { set; get; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public string orderId { set; get; }
        /// <summary>
        /// 角签
        /// </summary>
        public string cornet { set; get; }
        /// <summary>
        /// 营业日期
        /// </summary>
        public DateTime postingDate { set; get; }
    }
}
