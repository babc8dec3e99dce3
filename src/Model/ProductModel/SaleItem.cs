using System;

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// One sale line on the POS screen. Amounts are decimal, but several promotion, coupon and
    /// points fields are strings holding numbers, which callers must parse.
    /// </summary>
    public class SaleItem : BaseModel
    {
        /// <summary>
        /// 商品序列号(UI里面呈现的序列号，显示用)
        /// </summary>
        public String saleItemIndex { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public string productId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string productName { get; set; }

        /// <summary>
        /// 产品类型ID
        /// </summary>
        public string productTypeId { get; set; }

        /// <summary>
        /// 销售单位
        /// </summary>
        public string saleUnit { get; set; }

        /// <summary>
        /// 销售单位名称
        /// </summary>
        public string saleUnitName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal saleNum { get; set; }
        /// <summary>
        /// 产品皮重
        /// </summary>
        public decimal proTare { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal unitPrice { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal shouldPay { get; set; }

        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal malingAmount { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal discountAmount { get; set; }

        /// <summary>
        /// 商品应收款
        /// </summary>
        public decimal saleAmount { get; set; }

        /// <summary>
        /// 实付
        /// </summary>
        public decimal realPay { get; set; }

        /// <summary>
        /// 挂单ID
        /// </summary>
        public string pauseOrderId { get; set; }

        /// <summary>
        /// 是否处理过此商品
        /// </summary>
        public Boolean isHandled { get; set; }
        /// <summary>
        /// 修正订单数量
        /// </summary>
        public Decimal orderNum { get; set; }
        /// <summary>
        /// 优惠活动
        /// </summary>
        public string promoPlan { get; set; }
        /// <summary>
        /// 优惠活动ID
        /// </summary>
        public string promoPlanId { get; set; }
        /// <summary>
        /// 实际金额
        /// </summary>
        public String actualAmount { get; set; }
        /// <summary>
        /// 抹零方式
        /// </summary>
        public string malingWay { get; set; }
        /// <summary>
        /// 抹零位数
        /// </summary>
        public int malingDigits { get; set; }
        /// <summary>
        /// 销售类型对应POS机销售类型字典表常量
        /// </summary>
        public string saleType { get; set; }
        /// <summary>
        /// 主商品(N/Y),用来标记本商品是主还是赠品的标志；
        /// </summary>
        public string isMain { get; set; }
        /// <summary>
        /// 赠品状态标志：Y是赠送，N不是赠送
        /// </summary>
        public string isGift { get; set; }
        /// <summary>
        /// 主商品ID(固定SKU行ID),当进行活动卡时，对应的赠送商品的主商品ID；
        /// </summary>
        public string mainProductId { get; set; }
        /// <summary>
        /// 订单整单赠送标志：Y是整单赠送，N不是
        /// </summary>
        public string isOrderGift { get; set; }
        /// <summary>
        /// 门店积分
        /// </summary>
        public string storePromoIntegral { get; set; }
        /// <summary>
        /// 商品积分
        /// </summary>
        public string proPromoIntegral { get; set; }
        /// <summary>
        /// 积分商品积分
        /// </summary>
        public string itemPromoIntegral { get; set; }
        /// <summary>
        /// 可叠加优惠券的编码
        /// </summary>
        public string attrName1 { get; set; }
        /// <summary>
        /// 优惠券支付金额
        /// </summary>
        public string attrName2 { get; set; }
        /// <summary>
        /// 商品叠加优惠券类型，1：组合商品（和商品）、2：买赠商品（买赠）、3：积分兑换商品（积分换）、4：换价商品（换价）
        /// </summary>
        public string attrName3 { get; set; }
        /// <summary>
        /// 链接ID
        /// </summary>
        public string attrName4 { get; set; }
        /// <summary>
        /// 商品叠加优惠券链接ID
        /// </summary>
        public string attrName5 { get; set; }
        /// <summary>
        /// 优惠码
        /// </summary>
        public string attrName6 { get; set; }
        /// <summary>
        /// 优惠券使用状态为默认可用
        /// </summary>
        public string attrName7 { get; set; }
        /// <summary>
        /// qr_code
        /// </summary>
        public string qrcodeCode { get; set; }
        /// <summary>
        /// 拼多多分摊金额
        /// </summary>
        public string partyPromoShare { get; set; }
        /// <summary>
        ///  菜谱特殊备注
        /// </summary>
        public string singerRemarks { get; set; }
        /// <summary>
        ///  营业员ID
        /// </summary>
        public string oprId { get; set; }
        /// <summary>
        ///  商品别名
        /// </summary>
        public string otherName { get; set; }

        /// <summary>
        ///  商品简称
        /// </summary>
        public string abbreviation { get; set; }

        /// <summary>
        /// 营养餐配方类型（专用）
        /// </summary>
        public string formulaType { get; set; }

        /// <summary>
        /// Free-form marker, not given a meaning by the model itself.
        /// </summary>
        public string mark { get; set; }
        /// <summary>
        /// 具体分摊金额
        /// </summary>
        public string promoSharing { get; set; }
    }
}
