#region


#endregion

namespace PosCommons.Model.CallGoodsModel
{
    /// <summary>
    /// 门店补货路径
    /// </summary>
    public class RereplenishPath
    {
        /// <summary>
        /// 供货方
        /// </summary>
        public string partyIdFrom { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string productStoreId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName { get; set; }
        /// <summary>
        /// 需求方
        /// </summary>
        public string partyIdTo { get; set; }
        /// <summary>
        /// 目録id
        /// </summary>
        public string prodCatalogRuleId { get; set; }
        /// <summary>
        /// 目録id
        /// </summary>
        public string prodCatalogId { get; set; }
        /// <summary>
        /// 补货日期
        /// </summary>
        public int? replenishmentDate { get; set; }
        /// <summary>
        /// 销售日期
        /// </summary>
        public int? saleDate { get; set; }
        /// <summary>
        /// 补货系数
        /// </summary>
        public string replenishCorportion { get; set; }
        /// <summary>
        /// 上限额
        /// </summary>
        public decimal? maxAmount { get; set; }

        /// <summary>
        /// Display name of the catalog that this route refers to by prodCatalogId.
        /// </summary>
        public string catalogName { get; set; }

        /// <summary>
        /// 子节点是否销售
        /// </summary>
        public string isSale { get; set; }

        /// <summary>
        /// 子节点是否生成采购需求
        /// </summary>
        public string isPurchaseDemand { get; set; }


        /// <summary>
        /// 子节点是否计算在途量
        /// </summary>
        public string isOnPassage { get; set; }

        /// <summary>
        /// 子节点是否计算补货量
        /// </summary>
        public string isReplement { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int sequence { get; set; }
    }
}
