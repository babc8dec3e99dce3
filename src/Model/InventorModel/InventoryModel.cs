using System;
namespace PosCommons.Model.InventorModel
{
    /// <summary>
    /// 库存表模型
    /// </summary>
    public class Inventory
    {
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createdStamp { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime updatedStamp { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public decimal onhand { get; set; }
        /// <summary>
        /// 已配货数量
        /// </summary>
        public decimal promise { get; set; }
        /// <summary>
        /// 最小库存数量
        /// </summary>
        public decimal minOnhand { get; set; }
        /// <summary>
        /// 最大库存数量
        /// </summary>
        public decimal maxOnhand { get; set; }
        /// <summary>
        /// 库存ID
        /// </summary>
        public string inventoryItemId { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string productStoreId { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 仓库ID
        /// </summary>
        public string facilityId { get; set; }
    }

    /// <summary>
    /// This is a stock movement record tied to a receipt document through baseEntry. onhand and
    /// promise hold the quantities for that movement.
    /// </summary>
    public class InventoryTransfer
    {
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createdStamp { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime updatedStamp { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public decimal onhand { get; set; }
        /// <summary>
        /// 配货数量
        /// </summary>
        public decimal promise { get; set; }
        /// <summary>
        /// 出入库ID
        /// </summary>
        public string inventoryTransferId { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string updateUserId { get; set; }
        /// <summary>
        /// 出入库单ID
        /// </summary>
        public string baseEntry { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string productStoreId { get; set; }
        /// <summary>
        /// 出入库类型
        /// </summary>
        public string inventoryTransferTypeId { get; set; }
        /// <summary>
        /// 出入库类型
        /// </summary>
        public string movementTypeId { get; set; }
        /// <summary>
        /// 公司
        /// </summary>
        public string corporationId { get; set; }
        /// <summary>
        /// 仓库ID
        /// </summary>
        public string facilityId { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 批次ID
        /// </summary>
        public string batchId { get; set; }
    }
}
