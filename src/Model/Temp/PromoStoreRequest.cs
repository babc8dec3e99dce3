/*
 * Defines a promotion request head type and an item type, which both carry DOC_ID and BASE_ENTRY,
 * plus a serializable wrapper around a list of items. The head keeps its dates in mixed forms.
 * DOC_DATE and UPDATE_DATE are strings, POSTING_DATE is a non-nullable DateTime, and the two
 * stamps are nullable.
 */
using System;
using System.Collections.Generic;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 门店促销头表
    /// </summary>
    public class PromoStoreRequestHead
    {
        /// 单号
        public string DOC_ID { get; set; }

        /// 前单据号
        public string BASE_ENTRY { get; set; }

        /// 数据来源
        public string DATA_SOURCE { get; set; }

        /// 单据日期
        public string DOC_DATE { get; set; }

        /// 产品门店标识
        public string PRODUCT_STORE_ID { get; set; }

        /// 过账日期
        public DateTime POSTING_DATE { get; set; }

        /// 单据状态
        public string DOC_STATUS { get; set; }

        /// 促销原因（ROT、TobeExp、Clearance、Overstock、Advertisement、EndSale、NewPro、Others）
        public string PROMO_REASON { get; set; }

        /// 促销时间
        public int PROMO_HOURS { get; set; }

        /// 促销折扣
        public decimal PROMO_REBATE { get; set; }

        /// 促销编号（内部码）
        public string PROMO_ID { get; set; }

        /// 备注
        public string MEMO { get; set; }

        /// 属性1
        public string ATTR_NAME1 { get; set; }

        /// 属性2
        public string ATTR_NAME2 { get; set; }

        /// 是否完成同步(Y/N)
        public string IS_SYNC { get; set; }

        /// 最后更新时间
        public DateTime? LAST_UPDATED_STAMP { get; set; }

        /// 创建时间
        public DateTime? CREATED_STAMP { get; set; }
        
        /// 故障类型（PromoIngredients；PromoPhoto；PromoPricing...）
        public string FAULT_TYPE_ID { get; set; }
        
        /// 故障原因详细描述
        public string FAULT_TYPE_MEMO { get; set; }
        /// 制单人
        public string USER_ID { get; set; }
        /// 修改人
        public string UPDATE_USER_ID { get; set; }
        /// 修改日期
        public string UPDATE_DATE { get; set; }
    }


    /// <summary>
    /// 门店促销明细表
    /// </summary>
    public class PromoStoreRequestItem
    {
        /// 单据号
        public string DOC_ID { get; set; }

        /// 前单据号
        public string BASE_ENTRY { get; set; }

        /// 产品编号
        public string PRODUCT_ID { get; set; }

        /// 数量
        public decimal QUANTITY { get; set; }

        /// 进价
        public decimal PRICE { get; set; }

        /// 产品名
        public string PRODUCT_NAME { get; set; }

        /// 默认计量单位
        public string PRIMARY_UNIT { get; set; }

        /// 备注
        public string REMARK { get; set; }

        /// 属性1
        public string ATTR_NAME1 { get; set; }

        /// 属性2
        public string ATTR_NAME2 { get; set; }

        /// 同步状态
        public string IS_SYNC { get; set; }

        /// 最后更新日期
        public DateTime? LAST_UPDATED_STAMP { get; set; }

        /// 创建日期
        public DateTime? CREATED_STAMP { get; set; }
        /// <summary>
        /// Has the same name as the head's PROMO_REASON, but nothing here keeps the two in step.
        /// </summary>
        public string PROMO_REASON { get; set; }
        /// 故障原因详细描述
        public string FAULT_TYPE_MEMO { get; set; }
        /// <summary>
        /// The head's PROMO_HOURS is an int, but this one is a string, so copying in either
        /// direction needs a parse or a ToString. An empty string does not parse as an int.
        /// </summary>
        public string PROMO_HOURS { get; set; }
        /// <summary>
        /// This is a string here but a decimal on the head. A value such as 0.8, passed to
        /// decimal.Parse without a culture, is read by the current culture.
        /// </summary>
        public string PROMO_REBATE { get; set; }
    }

    /// <summary>
    /// Marked for runtime serialization. The items list starts as null, so readers must handle that
    /// before iterating.
    /// </summary>
    [Serializable]
    public class PromoStoreRequestItemModel
    {
        public List<PromoStoreRequestItem> items { get; set; }
    }
}
