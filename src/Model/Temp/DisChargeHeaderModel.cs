/*
 * Holds one header record: a product with its nullable quantity, taste and excluded-ingredient
 * text, plus its item rows. The itemModel list is a public field created empty with each instance,
 * so it starts non-null and callers append to it.
 */
using System;
using System.Collections.Generic;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Serialization reaches the itemModel list, so DisChargeItemModel must stay [Serializable] as
    /// well.
    /// </summary>
    [Serializable]
    public class DisChargeHeaderModel
    {
        //分类编码
        public string PRODUCT_ID { get; set; }

        //分类名称
        public string PRODUCT_NAME { get; set; }
        //需要教此物料的数量
        public decimal? QUANTITY { get; set; }

        //不需要配置的物探明细集合
        public List<DisChargeItemModel> itemModel = new List<DisChargeItemModel>();
        //口味
        public string TASTE { get; set; }
        //英文口味
        public string TASTEENG { get; set; }
        //不要的配料集合
        public string NOMETAIL { get; set; }
        //不要的配料
        public string NOMETAILSTR { get; set; }

        //备注
        public string REMARK { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CREATED_STAMP { get; set; } 
        /// <summary>
        /// 教单编号
        /// </summary>
        public string DISCHARGE_ID { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string PRODUCT_STORE_ID { get; set; }
        /// <summary>
        /// 是否同步
        /// </summary>
    public string IS_SYNC { get; set; }
    }
}
