using System;
namespace PosCommons.Model.ProductStore
{
    /// <summary>
    /// 门店财务日期调整模型
    /// </summary>
    public class StorePostingDateModel
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string PRODUCT_STORE_ID { get; set; }
        /// <summary>
        /// 账务日期
        /// </summary>
        public DateTime? POSTING_DATE { get; set; }
    }
    /// <summary>
    /// 门店仓库信息
    /// </summary>
    [Serializable]
    public class FacilityModel
    {
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string facilityName { get; set; }
        /// <summary>
        /// 仓库编码
        /// </summary>
        public string facilityId { get; set; }
        /// <summary>
        /// 仓库类型
        /// </summary>
        public string facilityTypeId { get; set; }
    }
    /// <summary>
    /// 门店信息
    /// </summary>
    [Serializable]
    public class ProductStoreModel
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string PRODUCT_STORE_ID { get; set; }//门店编码
        /// <summary>
        /// 门店名称
        /// </summary>
        public string STORE_NAME { get; set; }//门店名称
        /// <summary>
        /// 地区ID
        /// </summary>
        public string GEO_ID { get; set; }//地区ID
        /// <summary>
        /// 地区名称
        /// </summary>
        public string GEO_NAME { get; set; }//地区名称
        /// <summary>
        /// 品牌编码
        /// </summary>
        public string BRAND_CODE { get; set; }//品牌编码
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BRAND_NAME { get; set; }//品牌名称
        /// <summary>
        /// 门店地址
        /// </summary>
        public string ADDRESS { get; set; }//门店地址
        /// <summary>
        /// 门店电话
        /// </summary>
        public string TELEPHONE { get; set; }//门店电话
        /// <summary>
        /// 门店类型
        /// </summary>
        public string PRODUCT_STORE_TYPE_ID { get; set; }//门店类型
        /// <summary>
        /// 管理人
        /// </summary>
        public string STORE_MGT_PARTY_ID { get; set; }//管理人
        /// <summary>
        /// 门店是否为电子秤称重门店
        /// </summary>
        public string IS_DB_LIMIT { get; set; }//是否为电子秤称重门店
        /// <summary>
        /// 门店状态
        /// </summary>
        public string STORE_STATUS_ID { get; set; }//门店状态
    }
}
