using System;

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// One line of a suspended order, linked to its header by pauseOrderId. PauseOrderItemModel
    /// mirrors this class with upper-case column names, so any change here must be made in both
    /// classes.
    /// </summary>
    public class PauseOrderItem
    {
        /// <summary>
        /// 数量
        /// </summary>
        public decimal productNum { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal saleAmount { get; set; }

        /// <summary>
        /// 应收款
        /// </summary>
        public decimal arAmount { get; set; }

        /// <summary>
        /// 实收款
        /// </summary>
        public decimal prAmount { get; set; }

        /// <summary>
        /// 应付款
        /// </summary>
        public decimal apAmount { get; set; }

        /// <summary>
        /// 项ID
        /// </summary>
        public string pauseOrderItemId { get; set; }

        /// <summary>
        /// 挂单ID
        /// </summary>
        public string pauseOrderId { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public string productId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string productName { get; set; }

        /// <summary>
        /// 产品单位
        /// </summary>
        public string productUnit { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public string productTypeId { get; set; }

        /// <summary>
        /// 产品促销ID
        /// </summary>
        public string productPromoId { get; set; }

        /// <summary>
        /// 产品促销
        /// </summary>
        public string promoText { get; set; }

        /// <summary>
        /// 抹零方式
        /// </summary>
        public string malingWay { get; set; }

        /// <summary>
        /// 抹零位数
        /// </summary>
        public int malingDigits { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal discountAmount { get; set; }

        /// <summary>
        /// 销售类型对应POS机销售类型字典表常量
        /// </summary>
        public string saleType { get; set; }

        /// <summary>
        /// 主商品(N/Y),用来标记本商品是主还是赠品的标志；
        /// </summary>
        public string isMain { get; set; }

        /// <summary>
        /// 活动卡优惠金额
        /// </summary>
        public decimal cxDisountAmount { get; set; }

        /// <summary>
        /// 订单原始金额
        /// </summary>
        public decimal originalAmount { get; set; }

        /// <summary>
        /// 商品积分
        /// </summary>
        public string itemIntegral { get; set; }
        /// <summary>
        /// 优惠券
        /// </summary>
        public String attrName1 { get; set; }

        /// <summary>
        /// Coupon-related extra attribute, kept in step with SaleItem.attrName2.
        /// </summary>
        public String attrName2 { get; set; }

        /// <summary>
        /// 基本属性3
        /// </summary>
        public String attrName3 { get; set; }

        /// <summary>
        /// 基本属性4
        /// </summary>
        public String attrName4 { get; set; }

        /// <summary>
        /// 基本属性5
        /// </summary>
        public String attrName5 { get; set; }

        /// <summary>
        /// Extra attributes 6 and 7, carried over from the sale line.
        /// </summary>
        public String attrName6 { get; set; }

        public String attrName7 { get; set; }

        /// <summary>
        /// Amount held as text. Parse it before any arithmetic.
        /// </summary>
        public String zdAmount { get; set; }

        /// <summary>
        /// Line identifier kept as text.
        /// </summary>
        public String guid { get; set; }

        /// <summary>
        /// Product alias.
        /// </summary>
        public string otherName { get; set; }

        /// <summary>
        /// Text describing the promotion shares on this line.
        /// </summary>
        public string promoSharing { get; set; }
      
        /// <summary>
        /// 赠品状态标志：Y是赠送，N不是赠送
        /// </summary>
        public string isGift { get; set; }
    }
}
