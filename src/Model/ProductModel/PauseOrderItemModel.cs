namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// Row form of PauseOrderItem. Each column matches a field there, so the two classes must
    /// change together.
    /// </summary>
    public class PauseOrderItemModel
    {
        /// <summary>
        /// 数量
        /// </summary>
        public decimal PRODUCT_NUM { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal SALE_AMOUNT { get; set; }

        /// <summary>
        /// 应收款
        /// </summary>
        public decimal AR_AMOUNT { get; set; }

        /// <summary>
        /// 实收款
        /// </summary>
        public decimal PR_AMOUNT { get; set; }

        /// <summary>
        /// 应付款
        /// </summary>
        public decimal AP_AMOUNT { get; set; }

        /// <summary>
        /// 项ID
        /// </summary>
        public string PAUSE_ORDER_ITEM_ID { get; set; }

        /// <summary>
        /// 挂单ID
        /// </summary>
        public string PAUSE_ORDER_ID { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public string PRODUCT_ID { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string PRODUCT_NAME { get; set; }

        /// <summary>
        /// 产品单位
        /// </summary>
        public string PRODUCT_UNIT { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public string PRODUCT_TYPE_ID { get; set; }

        /// <summary>
        ///产品促销ID
        /// </summary>
        public string PRODUCT_PROMO_ID { get; set; }

        /// <summary>
        ///产品促销
        /// </summary>
        public string PROMO_TEXT { get; set; }

        /// <summary>
        /// 抹零方式
        /// </summary>
        public string MALING_WAY { get; set; }

        /// <summary>
        /// 抹零位数
        /// </summary>
        public int MALING_DIGITS { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DISCOUNT_AMOUNT { get; set; }

        /// <summary>
        /// 销售类型对应POS机销售类型字典表常量
        /// </summary>
        public string SALE_TYPE { get; set; }

        /// <summary>
        /// 主商品(N/Y),用来标记本商品是主还是赠品的标志；
        /// </summary>
        public string IS_MAIN { get; set; }

        /// <summary>
        /// 活动卡优惠金额
        /// </summary>
        public decimal CX_DISOUNT_AMOUNT { get; set; }

        /// <summary>
        /// 订单原始金额
        /// </summary>
        public decimal ORIGINAL_AMOUNT { get; set; }

        /// <summary>
        /// 商品积分
        /// </summary>
        public string ITEM_INTEGRAL { get; set; }
        /// <summary>
        /// 优惠券
        /// </summary>
        public string ATTR_NAME1 { get; set; }

        /// <summary>
        /// Counterpart of attrName2 in PauseOrderItem.
        /// </summary>
        public string ATTR_NAME2 { get; set; }

        /// <summary>
        /// 基本属性3
        /// </summary>
        public string ATTR_NAME3 { get; set; }

        /// <summary>
        /// 基本属性4
        /// </summary>
        public string ATTR_NAME4 { get; set; }

        /// <summary>
        /// 基本属性5
        /// </summary>
        public string ATTR_NAME5 { get; set; }

        /// <summary>
        /// Extra attributes 6 and 7.
        /// </summary>
        public string ATTR_NAME6 { get; set; }

        public string ATTR_NAME7 { get; set; }

        /// <summary>
        /// Amount held as text, as in PauseOrderItem.zdAmount.
        /// </summary>
        public string ZD_AMOUNT { get; set; }

        /// <summary>
        /// Line identifier kept as text.
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// Product alias.
        /// </summary>
        public string OTHER_NAME { get; set; }

        /// <summary>
        /// 具体分摊的活动文字描述
        /// </summary>
        public string PROMO_SHARING { get; set; }

        /// <summary>
        /// 赠品状态标志：Y是赠送，N不是赠送
        /// </summary>
        public string IS_GIFT { get; set; }
    }
}
