#region


#endregion

namespace PosCommons.Model.CallGoodsModel
{
    /// <summary>
    /// 门店补货目录节点
    /// </summary>
    public class RereplenishCatalog
    {
        /// <summary>
        /// Display name of this catalog node. Nodes form a tree through parentCatalogId and
        /// prodCatalogId, and the flags below apply to the node's children.
        /// </summary>
        public string catalogName { get; set; }
        /// <summary>
        /// 父目录
        /// </summary>
        public string parentCatalogId { get; set; }
        /// <summary>
        /// 目录id
        /// </summary>
        public string prodCatalogId { get; set; }
        /// <summary>
        /// 供货方
        /// </summary>
        public string partyIdFrom { get; set; }
        /// <summary>
        /// 需求方
        /// </summary>
        public string partyIdTo { get; set; }
        /// <summary>
        /// 目録id
        /// </summary>
        public string prodCatalogRuleId { get; set; }
        /// <summary>
        /// 补货日期
        /// </summary>
        public int? replenishmentDate { get; set; }
        /// <summary>
        /// 销售日期
        /// </summary>
        public int? saleDate { get; set; }
        /// <summary>
        /// 上限额
        /// </summary>
        public decimal? maxAmount { get; set; }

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
