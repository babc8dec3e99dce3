using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 配送单明细表
    /// </summary>
    public class DeliveryItem
    {
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createdStamp { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime updatedStamp { get; set; }

        /// <summary>
        /// 主单位数量
        /// </summary>
        public decimal quantity { get; set; }

        /// <summary>
        /// 子单位数量
        /// </summary>
        public decimal minorQuantity { get; set; }

        /// <summary>
        /// 商品退货数量
        /// </summary>
        public decimal returnQuantity { get; set; }

        /// <summary>
        /// 基础单据行号
        /// </summary>
        public decimal baseLineNo { get; set; }

        /// <summary>
        /// 行号
        /// </summary>
        public decimal lineNo { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 配送单编号
        /// </summary>
        public string docId { get; set; }

        /// <summary>
        /// 基础单据编号
        /// </summary>
        public string baseEntry { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string productId { get; set; }

        /// <summary>
        /// 配置出库仓库
        /// </summary>
        public string facilityId { get; set; }

        /// <summary>
        /// 配置入库仓库
        /// </summary>
        public string facilityIdTo { get; set; }

        /// <summary>
        /// 扫描数据
        /// </summary>
        public string minorUnit { get; set; }

        /// <summary>
        /// 对应出库单批次号
        /// </summary>
        public string batchId { get; set; }

        /// <summary>
        /// 退货状态编码
        /// </summary>
        public string returnStatusId { get; set; }

        /// <summary>
        /// 周转筐编码
        /// </summary>
        public string boxId { get; set; }

        /// <summary>
        /// 主单位
        /// </summary>
        public string primaryUnit { get; set; }

        /// <summary>
        /// 是否同步
        /// </summary>
        public string isSync { get; set; }
    }
}
