using System;
using System.Collections.Generic;
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// 离线叫货模型
    /// </summary>
    public class CacheCallGoods
    {
        /// <summary>
        /// 数据缓存ID
        /// </summary>
        public Int32? CACHE_ID { get; set; }
        /// <summary>
        /// 数据缓存类型
        /// </summary>
        public String CACHE_TYPE { get; set; }
        /// <summary>
        /// json数据，叫货数据来源
        /// </summary>
        public String CACHE_JSON { get; set; }
        /// <summary>
        /// 缓存附加属性
        /// </summary>
        public String CACHE_ATTR { get; set; }
    }
    /// <summary>
    /// 线下叫货模型
    /// </summary>
    public class OnLineCallGoodsInfo
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public String productId { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public String productName { get; set; }
        /// <summary>
        /// 产品目录ID
        /// </summary>
        public String productCategoryId { get; set; }
        /// <summary>
        /// 产品目录名称
        /// </summary>
        public String productCategoryName { get; set; }
        /// <summary>
        /// 产品单位ID
        /// </summary>
        public String uomId { get; set; }
        /// <summary>
        /// 产品单位
        /// </summary>
        public String uom { get; set; }
        /// <summary>
        /// 产品主条码
        /// </summary>
        public String productBarcode { get; set; }

        /// <summary>
        /// 小市价格
        /// </summary>
        public String xsPrice { get; set; }
        /// <summary>
        /// 批发价格
        /// </summary>
        public String pfPrice { get; set; }
        /// <summary>
        /// 集货相关
        /// </summary>
        public String jhPrice { get; set; }
        /// <summary>
        /// 物流价格
        /// </summary>
        public String wlPrice { get; set; }
        /// <summary>
        /// 供应商价格
        /// </summary>
        public String gqPrice { get; set; }
        /// <summary>
        /// 电子价格
        /// </summary>
        public String dzPrice { get; set; }
        /// <summary>
        /// 工商价格
        /// </summary>
        public String gsPrice { get; set; }
        /// <summary>
        /// 抹零方式
        /// </summary>
        public String maLingWay { get; set; }
        /// <summary>
        /// 抹零位数
        /// </summary>
        public String maLingDigits { get; set; }
        /// <summary>
        /// 当前叫货单位ID
        /// </summary>
        public String callUomId { get; set; }
        /// <summary>
        /// 当前叫货单位
        /// </summary>
        public String callUom { get; set; }
        /// <summary>
        /// 包装量
        /// </summary>
        public String packQuantity { get; set; }
        /// <summary>
        /// 包装重量
        /// </summary>
        public String packWegiht { get; set; }
        /// <summary>
        /// Quantity limits and the last call and sale quantities, all kept as strings. Callers must
        /// parse them and handle empty or non-numeric text.
        /// </summary>
        public String minQuantity { get; set; }
        public String maxQuantity { get; set; }
        public String lastReqQuantity { get; set; }
        public String lastSalQuantity { get; set; }
        /// <summary>
        /// 是否有赊销
        /// </summary>
        public String creditEnable { get; set; }
        /// <summary>
        /// 是否有工厂
        /// </summary>
        public String factoryEnable { get; set; }
        /// <summary>
        /// 库存数据
        /// </summary>
        public String inventory { get; set; }
        /// <summary>
        /// 规格Id
        /// </summary>
        public String specUomId { get; set; }
        /// <summary>
        /// 规格-单位
        /// </summary>
        public String specUom { get; set; }
        /// <summary>
        /// 蒙板1
        /// </summary>
        public String montage1 { get; set; }
        /// <summary>
        /// 蒙板2
        /// </summary>
        public String montage2 { get; set; }
        /// <summary>
        /// 蒙板3
        /// </summary>
        public String montage3 { get; set; }
        /// <summary>
        /// 蒙板4
        /// </summary>
        public String montage4 { get; set; }
        /// <summary>
        /// 蒙板5
        /// </summary>
        public String montage5 { get; set; }
        /// <summary>
        /// 蒙板6
        /// </summary>
        public String montage6 { get; set; }
        /// <summary>
        /// 蒙板7
        /// </summary>
        public String montage7 { get; set; }
        /// <summary>
        /// 蒙板8
        /// </summary>
        public String montage8 { get; set; }
        /// <summary>
        /// 蒙板9
        /// </summary>
        public String montage9 { get; set; }
        /// <summary>
        /// 建议叫货量
        /// </summary>
        public String quantity { get; set; }
        /// <summary>
        /// 预计叫货量
        /// </summary>
        public String yjQuantity { get; set; }
        /// <summary>
        /// 预计叫货重量
        /// </summary>
        public String yjWeight { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public String associatedMemo { get; set; }
        /// <summary>
        /// 小市金额
        /// </summary>
        public String xsAmount { get; set; }
        /// <summary>
        /// 集货金额
        /// </summary>
        public String jhAmount { get; set; }
    }
    /// <summary>
    /// 叫货缓存惨建模
    /// </summary>
    public class CacheCallGoodsModel
    {
        /// <summary>
        /// 叫货项
        /// </summary>
        public List<OnLineCallGoodsInfo> items { get; set; }
    }
    /// <summary>
    /// 叫货商品目录
    /// </summary>
    public class OnLineCallGoodsProductCategorye
    {
        /// <summary>
        /// Category entry for the goods call screen, linking a group code to a product category and
        /// a type.
        /// </summary>
        public String flCode { get; set; }
        public String productCategoryId { get; set; }
        public String categoryName { get; set; }
        public String smlProductTypeId { get; set; }
    }
    /// <summary>
    /// 叫货详情类
    /// </summary>
    public class OnLineCallGoodsDetailModel
    {
        /// <summary>
        /// Detail line of a goods call. Every field is a string, so numeric fields such as quantity
        /// and the amounts must be parsed before any arithmetic. The fields ending in Str carry the
        /// text shown in the grid.
        /// </summary>
        public String lineNo { get; set; }
        public String productId { get; set; }
        public String productStr { get; set; }
        public String productName { get; set; }
        public String unit { get; set; }
        public String productCategoryName { get; set; }
        public String packQuantity { get; set; }
        public String packWegiht { get; set; }
        public String quantity { get; set; }
        public String expextPs { get; set; }
        public String expextSale { get; set; }
        public String jhAmont { get; set; }
        public String xsprice { get; set; }
        public String xsAmont { get; set; }
        public String uom { get; set; }
        public String uomId { get; set; }
        public String packUom { get; set; }
        public String specUom { get; set; }
        public String updateDate { get; set; }
        public String firstQuantity { get; set; }
        public String predictQuantity { get; set; }
        public String packUomId { get; set; }
        public String callUomId { get; set; }
        public String specUomId { get; set; }
        public String pfprice { get; set; }
        public String pfAmont { get; set; }
        public String jhprice { get; set; }
        public String packQuantityStr { get; set; }
        public String packWegihtStr { get; set; }
        public String quantityStr { get; set; }
    }
}
