/*
 * Declares string-based data holders for print templates, product dictionary entries, promotions
 * with their conditions and product lists, fault types and per-DLL constants. Apart from the two
 * dates on PromotionModel, every value is a string, including prices, rates, counts and time
 * stamps, so any parsing falls to the code that reads them. The classes have no behaviour and are
 * linked only by the id values they carry.
 */
using System;

namespace PosCommons.Model
{
    /// <summary>
    /// Print template record made of public string fields; widht and width are two separate fields,
    /// and nothing here keeps them equal.
    /// </summary>
    public class PrintInfo
    {
        public string outerJson;
        public string type_dictText;
        public string isFullImg_dictText;
        public string name;
        public string widht;
        public string isvId;
        public string id;
        public string isvId_dictText;
        public string command_dictText;
        public string height;
        public string code;
        public string width;
        public string img;
    }
    /// <summary>
    /// Dictionary entry attached to a product; dictSort is a string, so ordering by it as text puts
    /// "10" before "9".
    /// </summary>
    public class ProductTpyeInfo
    {
        public string productId { get; set; }//	商品id
        public string dictType { get; set; }//	字典类型
        public string dictName { get; set; }//	字典编号
        public string dictLabel { get; set; }//	字典显示名称
        public string dictSort { get; set; }//	字典排序号
    }
    /// <summary>
    /// Per-range condition rows of a promotion; CO_PRODUCT_PROMO_ID carries the promotion id, and
    /// start and end multiples, amounts and flags are all strings.
    /// </summary>
    public class ProductPromoConditions
    {
        public string CO_PRODUCT_PROMO_RANGE_ID { get; set; }//	促销条件范围ID
        public string CO_PRODUCT_PROMO_ID { get; set; }//	促销ID
        public string CO_START_VALUE { get; set; }//	开始倍数
        public string CO_END_VALUE { get; set; }//	结束倍数
        public string CO_CONDITIONS_TYPE { get; set; }//	条件类型
        public string CO_PRODUCT_FREIGHT_TYPE { get; set; }//	免运费设置
        public string CO_PROMO_REBATE { get; set; }//	运费折扣
        public string CO_PROMO_REDUCTION { get; set; }//	运费优惠金额
        public string CO_PROMO_INTEGRAL { get; set; }//	积分促销
        public string CO_PROMO_SPECIAL { get; set; }//	特价商品
        public string CO_PROMO_SERIAL { get; set; }//	加价换购
        public string CO_PROMO_GIFT { get; set; }//	赠送礼品
        public string CO_GIFT_NUMBER { get; set; }//	活动商品数量
        public string CO_UPDATED_STAMP { get; set; }//	更新时间
    }
    /// <summary>
    /// Each product-list class prefixes its property names with its own tag, so no two of them
    /// share a property name; each holds a promotion id and a product id as strings.
    /// </summary>
    public class SpecialOfferProduct
    {
        public string SPECIAL_OFFER_PRODUCT_PROMO_ID { get; set; }//特价商品促销ID
        public string SPECIAL_OFFER_PRODUCT_ID { get; set; }//特价商品编码
        public string SPECIAL_OFFER_PRODUCT_NAME { get; set; }//特价商品名字
        public string SPECIAL_OFFER_UPDATED_STAMP { get; set; }//修改时间
        public string SPECIAL_OFFER_SALE_PRICE { get; set; }//顾客售价
        public string SPECIAL_OFFER_GUIDE_PRICE { get; set; }//商品标价
    }
    /// <summary>
    /// Product list whose discount rate and discount amount are held as strings.
    /// </summary>
    public class ApplicationProduct
    {
        public string APPLICATION_PRODUCT_PRODUCT_PROMO_ID { get; set; }//应用商品促销ID
        public string APPLICATION_PRODUCT_PRODUCT_ID { get; set; }//应用商品编码
        public string APPLICATION_PRODUCT_PRODUCT_NAME { get; set; }//应用商品名字
        public string APPLICATION_PRODUCT_UPDATED_STAMP { get; set; }//修改时间
        public string APPLICATION_PRODUCT_DISCOUNT_RATE { get; set; }//折扣
        public string APPLICATION_PRODUCT_DISCOUNT_AMOUNT { get; set; }//优惠金额
    }
    /// <summary>
    /// Product list whose price and quantity are held as strings.
    /// </summary>
    public class GiveProduct
    {
        public string GIVE_PRODUCT_PROMO_ID { get; set; }//赠送商品促销ID
        public string GIVE_PRODUCT_ID { get; set; }//赠送商品编码
        public string GIVE_PRODUCT_NAME { get; set; }//赠送商品名字
        public string GIVE_UPDATED_STAMP { get; set; }//修改时间
        public string GIVE_SALE_PRICE { get; set; }//顾客售价
        public string GIVE_GIFT_NUMBER { get; set; }//赠送数量
    }
    public class FaultTypeModel
    {
        public string FAULT_TYPE_ID { get; set; }//	故障ID
        public string MEMO { get; set; }//	类型名
        public string TYPE { get; set; }//	类型
        public string PRODUCT_ID { get; set; }//	ID(如果type=1就是productId；否则是物料种类Id)
    }
    /// <summary>
    /// Same fields as DllConstant in the UserModel namespace, without its two DateTime stamps; the
    /// two are unrelated types.
    /// </summary>
    public class DllConstantModel
    {
        public string STORE_ID { get; set; }//	SID
        public string DLL_NAME { get; set; }//	DLL类名简写
        public string CONSTANT_NAME { get; set; }//	常量名
        public string CONSTANT_VALUE { get; set; }//	常量值
        public string CONSTANT_TEXT { get; set; }//	常量显示名
        public string REMARK { get; set; }//	备注
    }
    /// <summary>
    /// Product list that also carries a category name and a sale unit as strings.
    /// </summary>
    public class ConditionProduct
    {
        public string CONDITION_PRODUCT_PROMO_ID { get; set; }//条件商品促销ID
        public string CONDITION_PRODUCT_ID { get; set; }//条件商品编码
        public string CONDITION_PRODUCT_NAME { get; set; }//条件商品名字
        public string CONDITION_UPDATED_STAMP { get; set; }//修改时间
        public string CONDITION_FX_NAME { get; set; }//分类
        public string CONDITION_SALE_UNIT { get; set; }//销售单位
    }

    /// <summary>
    /// Promotion header; FROM_DATE and THRU_DATE are non-nullable DateTime, so an unset date reads
    /// as DateTime.MinValue, while every other field, including money and discount values, is a
    /// string.
    /// </summary>
    public class PromotionModel
    {
        public string PRODUCT_PROMO_ID { get; set; }//促销编码
        public string PROMO_NAME { get; set; }//促销活动名称
        public DateTime FROM_DATE { get; set; }//促销生效日期
        public DateTime THRU_DATE { get; set; }//促销过期时间
        public string FX_NAME { get; set; }//促销分类
        public string CUSTOM_TYPE { get; set; }//直播类型
        public string CUSTOM_TYPEA { get; set; }//促销类型
        public string PARTY_PROMO_SHARE { get; set; }//商家让利
        public string OTHER_PROMO_SHARE { get; set; }//供应商让利
        public string PRODUCT_PROMO_TIME_TYPE { get; set; }//时段类型（1表示不分时段；2表示分时段）
        public string START_VALUE { get; set; }//开始倍数
        public string END_VALUE { get; set; }//结束倍数
        public string WEEK_SET { get; set; }//生效星期
        public string PROMO_COMBINATION_TYPE { get; set; }//叠加规则
        public string START_MONEY { get; set; }//开始金额
        public string END_MONEY { get; set; }//截止金额
        public string PROMO_REBATE { get; set; }//优惠折扣
        public string PROMO_REDUCTION { get; set; }//优惠金额
        public string GIFT_NUMBER { get; set; }//赠送数量
        public string PROMO_SHARING { get; set; }//共同优惠
    }
}
