
#region 请求单/补货单)单头 离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Offline order header in camelCase for list display. Every field, including amounts, counts
    /// and dates, is held as a string. Sorting or summing therefore needs parsing first, and an
    /// empty or null value has to be handled by the caller.
    /// </summary>
    public class OnLineCallGoodsModel
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string docId { get; set; }
        /// <summary>
        /// 离线单号
        /// </summary>
        public string docIdStr { get; set; }
        /// <summary>
        /// 参考单号
        /// </summary>
        public string extDocNo { get; set; }
        /// <summary>
        /// 合并单号
        /// </summary>
        public string mergeNo { get; set; }
        /// <summary>
        /// 过账时间
        /// </summary>
        public string postingDate { get; set; }
        /// <summary>
        /// 单据状态
        /// BillStatus字典表
        /// </summary>
        public string docStatus { get; set; }
        /// <summary>
        /// 备注说明
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string phoneNumber { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string createUser { get; set; }
        /// <summary>
        /// 创建人名称
        /// </summary>
        public string createUserName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createDate { get; set; }
        /// <summary>
        /// 渠道类型
        /// </summary>
        public string channel { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string updateUser { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateDate { get; set; }
        /// <summary>
        /// 打印次数
        /// </summary>
        public string printNum { get; set; }
        /// <summary>
        /// 门店id
        /// </summary>
        public string productStoreId { get; set; }
        /// <summary>
        /// 组织id
        /// </summary>
        public string partyId { get; set; }
        /// <summary>
        /// 承运组织
        /// </summary>
        public string carrierPartyId { get; set; }
        /// <summary>
        /// 补货门店
        /// </summary>
        public string replenishStoreId { get; set; }
        /// <summary>
        /// 补货组织
        /// </summary>
        public string replenishPartyId { get; set; }
        /// <summary>
        /// 商品目录id 
        /// </summary>
        public string catalogId { get; set; }
        /// <summary>
        /// 承运单类型
        /// </summary>
        public string carrierDocType { get; set; }
        /// <summary>
        /// 是否需要承运
        /// </summary>
        public string carrierFlag { get; set; }
        /// <summary>
        /// 承运计划
        /// </summary>
        public string carrierPlan { get; set; }
        /// <summary>
        /// 承运模式
        /// </summary>
        public string carrierMode { get; set; }
        /// <summary>
        /// 定价策略
        /// </summary>
        public string carrierBilling { get; set; }
        /// <summary>
        /// 上传时间
        /// </summary>
        public string syncTime { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string amount { get; set; }
        /// <summary>
        /// 销售金额
        /// </summary>
        public string amountXS { get; set; }
        /// <summary>
        /// 总数
        /// </summary>
        public string productNums { get; set; }
        /// <summary>
        /// The pairs ending in Str are display copies of the plain fields, such as amountStr,
        /// catalogNameStr, postingDateStr and channelNameStr. Changing one of a pair does not
        /// update the other.
        /// </summary>
        public string amountStr { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string productStoreName { get; set; }
        /// <summary>
        /// 补货门店名称
        /// </summary>
        public string replenishStoreName { get; set; }
        /// <summary>
        /// 目录名称
        /// </summary>
        public string catalogName { get; set; }
        public string catalogNameStr { get; set; }
        /// <summary>
        /// 单据状态名称
        /// </summary>
        public string docStatusName { get; set; }
        /// <summary>
        /// 单据状态名称
        /// </summary>
        public string docStatusNameStr { get; set; }
        /// <summary>
        /// 渠道名称
        /// </summary>
        public string channelName { get; set; }
        public string postingDateStr { get; set; }
        public string channelNameStr { get; set; }
        /// <summary>
        /// This property is used under its short name as it stands.
        /// </summary>
        public string pszx { get; set; }
        /// <summary>
        /// 要货门店目录优惠目录 2020-08-24
        /// </summary>
        public string yhml { get; set; }

        /// <summary>
        /// 门店类型
        /// </summary>
        public string productStoreTypeId { get; set; }
    }
}
#endregion

#region 获取字典 离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Dictionary entry pairing a stored value with its display label.
    /// </summary>
    public class ProcessingStatus
    {
        /// <summary>
        /// 数据值
        /// </summary>
        public string dictValue { get; set; }
        /// <summary>
        /// 标签名
        /// </summary>
        public string dictLabel { get; set; }
    }
}
#endregion

#region 门店商品参数配置 离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Per-store product settings. packQuantity is a string while packWegiht is a decimal, so
    /// arithmetic needs packQuantity parsed first. lastUpdatedStamp defaults to DateTime.MinValue
    /// when unset.
    /// </summary>
    [System.Serializable]
    public class FactoryProductEnable 
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public string productStoreId { get; set; }
        /// <summary>
        /// 商品id
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 要货是否
        /// </summary>
        public string isPs { get; set; }
        /// <summary>
        /// 请货单位
        /// </summary>
        public string callUomId { get; set; }
        /// <summary>
        /// 包装单位
        /// </summary>
        public string packUomId { get; set; }
        /// <summary>
        /// 规格单位
        /// </summary>
        public string specUomId { get; set; }
        /// <summary>
        /// 包装量
        /// </summary>
        public string packQuantity { get; set; }
        /// <summary>
        /// 包装重量
        /// </summary>
        public decimal packWegiht { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remarks { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public System.DateTime lastUpdatedStamp { get; set; }
    }
}
#endregion

#region  商品参数配置 离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Per-city ordering unit for a product. It is keyed by geoId and productId together.
    /// </summary>
    [System.Serializable]
    public class ProductCityCallUom
    {
        /// <summary>
        /// 城市ID
        /// </summary>
        public string geoId { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 请货单位
        /// </summary>
        public string callUomId { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public System.DateTime lastUpdatedStamp { get; set; }
    }
}
#endregion

#region 请货商品模型 离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Product line used when requesting goods. The quantity fields are nullable ints, so a missing
    /// value is not the same as zero except where priceAmount treats it as zero.
    /// </summary>
    public class CallGoodsModel
    {
        /// <summary>
        /// 商品货号
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string productName { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }
        /// <summary>
        /// 包装量
        /// </summary>
        public int? packageQuantity { get; set; }
        /// <summary>
        /// 请货量
        /// </summary>
        public int? callQuantity { get; set; }
        /// <summary>
        /// 上周同期销量
        /// </summary>
        public int? lastWeekSameSales { get; set; }
        /// <summary>
        /// 上周同期次日销量
        /// </summary>
        public int? lastWeekNextSales { get; set; }
        /// <summary>
        /// 日均销量
        /// </summary>
        public int? averageDailySales { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public double price { get; set; }
        /// <summary>
        /// 数量 * 价格
        /// </summary>
        public double priceAmount
        {
            get
            {
                return price * callQuantity.GetValueOrDefault();
            }
        }
    }
}
#endregion

#region 请货单模型 离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Summary row for a request order. The dates are nullable, so a missing date stays null rather
    /// than becoming DateTime.MinValue.
    /// </summary>
    public class CallOrdersModel
    {
        /// <summary>
        /// 请货单
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public System.DateTime? entryDate { get; set; }
        /// <summary>
        /// 通信状态
        /// </summary>
        public string communicateStatus { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string orderStatus { get; set; }
        /// <summary>
        /// 商品品项
        /// </summary>
        public int? totalItem { get; set; }
        /// <summary>
        /// 应到日期
        /// </summary>
        public System.DateTime? arrivalDate { get; set; }
        /// <summary>
        /// 是否流通完成
        /// </summary>
        public string isComplete { get; set; }
    }
}
#endregion


#region 请货/补货 2020年7月29日10:28:24 离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Replenishment header whose column-style names match the lines in ReplenishmentItemOffLine
    /// through DOC_ID. DOC_DATE, POSTING_DATE and the stamps are non-nullable DateTime, so a
    /// missing value reads as DateTime.MinValue rather than null.
    /// </summary>
    public class ReplenishmentHeaderOffLine
    {
        /// <summary>
        /// 单据id
        /// </summary>
        public string DOC_ID { get; set; }
        /// <summary>
        /// 来源单据id
        /// </summary>
        public string BASE_ENTRY { get; set; }
        /// <summary>
        /// 门店id
        /// </summary>
        public string PRODUCT_STORE_ID { get; set; }
        /// <summary>
        /// 参考单号
        /// </summary>
        public string EXT_SYSTEM_NO { get; set; }

        /// <summary>
        /// 参考单号
        /// </summary>
        public string EXT_DOC_NO { get; set; }

        /// <summary>
        /// 单据时间
        /// </summary>
        public System.DateTime DOC_DATE { get; set; }

        /// <summary>
        /// 过账时间
        /// </summary>
        public System.DateTime POSTING_DATE { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public string DOC_STATUS { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string MEMO { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string UPDATE_USER_ID { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string UPDATE_DATE { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string USER_ID { get; set; }
        /// <summary>
        /// 组织ID
        /// </summary>
        public string PARTY_ID { get; set; }
        /// <summary>
        /// 是否同步
        /// </summary>
        public string IS_SYNC { get; set; }
        /// <summary>
        /// This sits next to IS_SYNC but is a separate field. Neither one is derived from the
        /// other.
        /// </summary>
        public string STATUS { get; set; }
        /// <summary>
        /// 打印次数
        /// </summary>
        public string PRINT_NUM { get; set; }
        /// <summary>
        /// 预估可以销售的天数
        /// </summary>
        public int SALE_DAY { get; set; }
        /// <summary>
        /// 要求收货日期
        /// </summary>
        public string RECEIVE_DATE { get; set; }
        /// <summary>
        /// 补货门店
        /// </summary>
        public string REPLENISH_STORE_ID { get; set; }
        /// <summary>
        /// 标记日期类型（date/week/month）
        /// </summary>
        public string CYCLE { get; set; }
        /// <summary>
        /// 仓库
        /// </summary>
        public string FACILITY_ID { get; set; }

        public string APPROVE_DATE { get; set; }

        public string CREATE_STORE_ID { get; set; }

        /// <summary>
        ///目录
        /// </summary>
        public string CATALOG_ID { get; set; }
        /// <summary>
        /// CREATED_STAMP and LAST_UPDATED_STAMP default to DateTime.MinValue when unset.
        /// </summary>
        public System.DateTime CREATED_STAMP { get; set; }

        public System.DateTime LAST_UPDATED_STAMP { get; set; }
    }

    [System.Serializable]
    public class ReplenishmentItemOffLine
    {
        /// <summary>
        /// 单据头id
        /// </summary>
        public string DOC_ID { get; set; }
        /// <summary>
        /// 行号id
        /// </summary>
        public string LINE_NO { get; set; }
        /// <summary>
        /// 物料id
        /// </summary>
        public string PRODUCT_ID { get; set; }
        /// <summary>
        /// 仓库id
        /// </summary>
        public string FACILITY_ID { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string MEMO { get; set; }
        /// <summary>
        /// 数量 
        /// </summary>
        public decimal? QUANTITY { get; set; }

        /// <summary>
        /// 来源单据id 
        /// </summary>
        public string BASE_ENTRY { get; set; }
        /// <summary>
        /// 来源单据行id
        /// </summary>
        public string BASE_LINE_NO { get; set; }
        /// <summary>
        /// 是否倍数申订（1:是不能进行修改 0：否可以改动）
        /// </summary>
        public string IS_SEQUENCE { get; set; }
        /// <summary>
        /// 倍数申订系数
        /// </summary>
        public string ID_VALUE { get; set; }
        /// <summary>
        /// 在手库存数
        /// </summary>
        public decimal? ONHAND { get; set; }
        /// <summary>
        /// 安全库存 
        /// </summary>
        public decimal? SAFTY_QUANTITY { get; set; }
        /// <summary>
        /// 上周同期相同天数的交易数量
        /// </summary>
        public decimal? LAST_WEEK_DAY_QUANTITY { get; set; }
        /// <summary>
        /// 承诺销售数
        /// </summary>
        public decimal? PROMISE { get; set; }
        /// <summary>
        /// 收货数量 
        /// </summary>
        public decimal? RECEIVE_QUANTITY { get; set; }
        /// <summary>
        /// 复核数量 
        /// </summary>
        public decimal? PRE_QUANTITY { get; set; }

        /// <summary>
        /// This is a derived, read-only value even though it has a setter.
        /// </summary>
        public decimal? AVAILABLE_QUANTITY
        {
            get
            {
                // Lifted decimal arithmetic applies, so the result is null whenever ONHAND or
                // PROMISE is null. Example: ONHAND 12 and PROMISE 5 give 7. A PROMISE larger than
                // ONHAND gives a negative value, which is not clamped.
                return this.ONHAND - this.PROMISE;
            }
            set
            {
                // Assigning to the value parameter has no effect outside the setter, so anything
                // written here is discarded and every read comes from the getter. The setter lets
                // serializers and mappers assign the property without an error.
                value = this.AVAILABLE_QUANTITY;
            }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string ERP_MEMO { get; set; }
        /// <summary>
        /// 补货数量 
        /// </summary>
        public decimal? REPLENISHMENT_QUANTITY { get; set; }
        /// <summary>
        /// 是否同批次（Y：是）
        /// </summary>
        public string IS_SAME_BATCH { get; set; }
        /// <summary>
        /// 补货价格 
        /// </summary>
        public decimal? PRICE { get; set; }
        /// <summary>
        /// 公司补货价格 
        /// </summary>
        public decimal? CORPORATION_PRICE { get; set; }
        /// <summary>
        /// 要货数量 
        /// </summary>
        public decimal? REQUIRE_QUANTITY { get; set; }
        /// <summary>
        /// 退货数量 
        /// </summary>
        public decimal? RETURN_QUANTITY { get; set; }
        /// <summary>
        /// 最高库存 
        /// </summary>
        public decimal? MAX_ONHAND { get; set; }
        /// <summary>
        /// 最低库存 
        /// </summary>
        public decimal? MIN_ONHAND { get; set; }
        /// <summary>
        /// 申领数量 
        /// </summary>
        public decimal? APPLY_QUANTITY { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string IS_SYNC { get; set; }
        /// <summary>
        /// CREATED_STAMP and LAST_UPDATED_STAMP default to DateTime.MinValue when unset.
        /// </summary>
        public System.DateTime CREATED_STAMP { get; set; }

        public System.DateTime LAST_UPDATED_STAMP { get; set; }
    }
}
#endregion

#region 补货目录离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Route from a store to a supplying party and catalog. sequence is a non-nullable int that
    /// defaults to 0, so routes that never had it set all sort together at 0.
    /// </summary>
    public class RereplenishPath
    {
        /// <summary>
        /// 补货门店
        /// </summary>
        public string partyIdFrom { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string productStoreId { get; set; }
        public string storeName { get; set; }
        /// <summary>
        /// 配送中心
        /// </summary>
        public string partyIdTo { get; set; }
        /// <summary>
        /// 目录规则ID
        /// </summary>
        public string prodCatalogRuleId { get; set; }
        /// <summary>
        /// 目录ID
        /// </summary>
        public string prodCatalogId { get; set; }
        /// <summary>
        /// 补货日期
        /// </summary>
        public int? replenishmentDate { get; set; }
        /// <summary>
        /// 销售预估天数
        /// </summary>
        public int? saleDate { get; set; }
        /// <summary>
        /// 结算价维护规则
        /// </summary>
        public string replenishCorportion { get; set; }
        /// <summary>
        /// 补货上限金额
        /// </summary>
        public decimal? maxAmount { get; set; }
        /// <summary>
        /// 目录名称
        /// </summary>
        public string catalogName { get; set; }
        /// <summary>
        /// 是否统计销售
        /// </summary>
        public string isSale { get; set; }
        /// <summary>
        /// 是否统计实时订货
        /// </summary>
        public string isPurchaseDemand { get; set; }
        /// <summary>
        /// 是否统计在途单据
        /// </summary>
        public string isOnPassage { get; set; }
        /// <summary>
        /// 补货门店是否可补货
        /// </summary>
        public string isReplement { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int sequence { get; set; }
    }
}
#endregion

#region 补货目录离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Catalog in a replenishment hierarchy linked by parentCatalogId. The fields after the region
    /// marker below are for local display only and are not sent to the server.
    /// </summary>
    public class RereplenishCatalog
    {
        /// <summary>
        /// 目录名称
        /// </summary>
        public string catalogName { get; set; }
        /// <summary>
        /// 上级目录ID
        /// </summary>
        public string parentCatalogId { get; set; }
        /// <summary>
        /// 目录ID
        /// </summary>
        public string prodCatalogId { get; set; }
        /// <summary>
        /// 补货门店
        /// </summary>
        public string partyIdFrom { get; set; }
        /// <summary>
        /// 配送中心
        /// </summary>
        public string partyIdTo { get; set; }
        /// <summary>
        /// 目录规则ID
        /// </summary>
        public string prodCatalogRuleId { get; set; }
        /// <summary>
        /// 补货日期
        /// </summary>
        public int? replenishmentDate { get; set; }
        /// <summary>
        ///销售预估天数
        /// </summary>
        public int? saleDate { get; set; }
        /// <summary>
        /// 补货上限金额
        /// </summary>
        public decimal? maxAmount { get; set; }
        /// <summary>
        /// 是否统计销售
        /// </summary>
        public string isSale { get; set; }
        /// <summary>
        /// 是否统计实时订货
        /// </summary>
        public string isPurchaseDemand { get; set; }
        /// <summary>
        /// 是否统计在途单据
        /// </summary>
        public string isOnPassage { get; set; }
        /// <summary>
        /// 补货门店是否可补货
        /// </summary>
        public string isReplement { get; set; }

        #region 本地展示使用，不保存服务器

        /// <summary>
        /// 编码
        /// </summary>
        public string index { get; set; }

        /// <summary>
        /// 商品数
        /// </summary>
        public string productNums { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName { get; set; }


        /// <summary>
        /// 补货门店顺序
        /// </summary>
        public int sequence { get; set; }


        /// <summary>
        /// The Str fields are display copies and are not kept in step with the fields they mirror.
        /// </summary>
        public string partyIdFromStr { get; set; }

        public string catalogNameStr { get; set; }

        public string productNumsStr { get; set; }
        #endregion

    }
}
#endregion



#region 仓库相关的实体类
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Constant facility type id for comparison with FacilityModel.facilityTypeId. The string
    /// comparison is exact and case-sensitive.
    /// </summary>
    public class FacilityType
    {
        /// <summary>
        /// 仓库类型-自配
        /// </summary>
        public const string WarehouseTypeZP = "WAREHOUSE";
    }
}
#endregion

#region 补货单价详细模型 离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    [System.Serializable]
    public class ReplenishmentItemDetail: ReplenishmentItem
    {
        /// <summary>
        /// 商品全名 = productId + productName;
        /// </summary>
        public string productName { get; set; }
        /// <summary>
        /// 销售单位 =PDP.oprReplement || PDP.callUomId
        /// </summary>
        public string saleUnit { get; set; }
        /// <summary>
        /// 库存单位 = PP.quantityUomId || PP.tiehuojianId &&& PDP.callUomId
        /// </summary>
        public string unit { get; set; }
        /// <summary>
        /// 默认目录下应有的商品数量=0
        /// </summary>
        public string productCategoryName { get; set; }
        /// <summary>
        /// 期望补货量 在手*0.5 保留整数 向下取整
        /// </summary>
        public decimal? quantity { get; set; }
        /// <summary>
        /// 可供量 instanceof Decimal ? value : "0" || “”
        /// </summary>
        public decimal? availableQuantity {
            get
            {
                // When onhand or promise is null the difference is null, its ToString() is empty,
                // and the result falls back to 0, so this getter never returns null. Example:
                // onhand 10 and promise 3 give 7; onhand 10 and promise null give 0. A negative
                // difference passes through unchanged.
                return System.Convert.ToDecimal(!string.IsNullOrEmpty((this.onhand - this.promise).ToString()) ? (this.onhand - this.promise) : 0);
            }
            set {
                // The incoming value is overwritten locally and never stored, so reads always
                // recompute from onhand and promise. The setter only lets deserializers and
                // mappers write the property without an error.
                value = !string.IsNullOrEmpty(this.availableQuantity.ToString()) ? this.availableQuantity : 0;
            }
        }
        /// <summary>
        /// 价格 =PP.price
        /// </summary>
        public decimal? price { get; set; }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal? saleAmount { get { return (decimal)(this.quantity == null ?0:(int)this.quantity) * (this.price == null ? 0 : this.price)  ; } }
        /// <summary>
        /// 补货量
        /// </summary>
        public decimal? calculationQuantity { get; set; }
        /// <summary>
        /// 门店仓库名(强行加上 后面没用)
        /// </summary>
        public string facilityName { get; set; }
        /// <summary>
        /// 默认补货量的算法 =库存量-配货量
        /// </summary>
        public decimal recommendQuantity { get; set; }
        /// <summary>
        /// This property is used under its name as it stands.
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 商品补货包装系数 = IF PDP.quantity = 1识别商品 else  PDP.quantity || “”
        /// </summary>
        public decimal? quantityCoefficient { get; set; }
        /// <summary>
        /// 规格大小
        /// </summary>
        public decimal? specifications { get; set; }
        /// <summary>
        /// 预估销量
        /// </summary>
        public int? predictQuantity { get; set; }
        /// <summary>
        /// 预估偏差
        /// </summary>
        public int? tuningRange { get; set; }

        /// <summary>
        /// 预估配货量
        /// </summary>
        public int? minYhCount { get; set; }
       /// <summary>
       /// 最大配货量
       /// </summary>
        public int? maxYhCount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string maxMemo { get; set; }
        /// <summary>
        /// 请货单位Id
        /// </summary>
        public string callUomId { get; set; }
        /// <summary>
        /// 请货单位名称
        /// </summary>
        public string callUomName { get; set; }
        /// <summary>
        /// 最大要货量
        /// </summary>
        public string estimatedShipment { get; set; }
        /// <summary>
        /// 最大要货量2
        /// </summary>
        public string estimatedShipmentTwo { get; set; }
        /// <summary>
        /// 包装量（门店商品包装信息）
        /// </summary>
        public string packQuantity { get; set; }
        /// <summary>
        /// 包装量2（门店商品包装信息）
        /// </summary>
        public string packQuantityTwo { get; set; }
        /// <summary>
        /// 重量（门店商品包装信息）
        /// </summary>
        public string packWegiht { get; set; }
        /// <summary>
        /// 重量2（门店商品包装信息）
        /// </summary>
        public string packWegihtTwo { get; set; }
        /// <summary>
        /// 物流单位Id（门店商品包装信息）
        /// </summary>
        public string packUomId { get; set; }
        /// <summary>
        /// 物流单位名称（门店商品包装信息）
        /// </summary>
        public string packUomName { get; set; }
        /// <summary>
        /// 门店请货单位Id（门店商品包装信息）
        /// </summary>
        public string storeCallUomId { get; set; }
        /// <summary>
        /// 门店请货单位名称（门店商品包装信息）
        /// </summary>
        public string storeCallUomName { get; set; }
        /// <summary>
        /// 基准核心商品BY商品编码
        /// </summary>
        public string preQuantity { get; set; }
    }
}
#endregion

#region 获取单位的model 离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Unit option for a product. quantity is non-nullable and defaults to 0.
    /// </summary>
    public class ReplenishmentUnit
    {
        /// <summary>
        /// 商品
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 展示字段
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal quantity { get; set; }
    }
}
#endregion


#region 通用返回格式 离线
namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Generic operation result. flag is a string, true on success and false on failure, so callers
    /// compare text, and a null flag matches neither value.
    /// </summary>
    public class ReturnData
    {
        /// <summary>
        /// 数据
        /// </summary>
        public string data { get; set; }
        /// <summary>
        /// 成功失败标记
        /// 成功标记true,失败false
        /// </summary>
        public string flag { get; set; }
        /// <summary>
        /// 操作信息
        /// 用于存储操作后返回用户提示信息
        /// </summary>
        public string msg { get; set; }
    }
}
#endregion


#region 通过门店及商品编码查商品详情
namespace PosCommons.Model.CallGoodsOffLineModel
{
   /// <summary>
   /// Product details looked up by store and product code. salePrice is nullable, so a missing
   /// price stays null.
   /// </summary>
   public class CallGoodsProduct
    {
        /// <summary>
        /// 价格
        /// </summary>
        public decimal? salePrice { get; set; }
        /// <summary>
        /// 商品编码 
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 商品条码 
        /// </summary>
        public string productBarcode { get; set; }
        /// <summary>
        /// 商品名称 
        /// </summary>
        public string productName { get; set; }
        /// <summary>
        /// 单位 
        /// </summary>
        public string saleUnit { get; set; }
        /// <summary>
        /// 商品类型 
        /// </summary>
        public string productTypeId { get; set; }
        /// <summary>
        /// 助记码 
        /// </summary>
        public string mnemonicCode { get; set; }
    }
}
#endregion

namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// This wraps ReplenishmentItemDetail lines. Binary serialization of it depends on that type
    /// staying Serializable.
    /// </summary>
    [System.Serializable]
    public class AutoCallGoodsModel
    {
      /// <summary>
      /// The list is not initialised, so it stays null until it is assigned. Callers need to check
      /// for null before adding to it or looping over it.
      /// </summary>
      public System.Collections.Generic.List<ReplenishmentItemDetail> items { get; set; }

    }
}

namespace PosCommons.Model.CallGoodsOffLineModel
{
    /// <summary>
    /// Warehouse entry. facilityTypeId can be compared with FacilityType.WarehouseTypeZP.
    /// </summary>
    [System.Serializable]
    public class FacilityModel
    {
        public string facilityName { get; set; }
        public string facilityId { get; set; }
        public string facilityTypeId { get; set; }
    }


}
