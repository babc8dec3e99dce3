/*
 * Holds one inventory transfer row: on-hand and promised quantities, two timestamps, and string
 * ids for the transfer, its types, corporation, facility, product and batch.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class InventoryTransferModel
    {
        /// <summary>
        /// Non-nullable DateTime, so an unset stamp reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CREATED_STAMP { get; set; }
        public DateTime UPDATED_STAMP { get; set; }
        public decimal ONHAND { get; set; }
        public decimal PROMISE { get; set; }
        public string INVENTORY_TRANSFER_ID { get; set; }
        public string UPDATE_USER_ID { get; set; }
        public string BASE_ENTRY { get; set; }
        public string PRODUCT_STORE_ID { get; set; }
        public string INVENTORY_TRANSFER_TYPE_ID { get; set; }
        public string MOVEMENT_TYPE_ID { get; set; }
        public string CORPORATION_ID { get; set; }
        public string FACILITY_ID { get; set; }
        public string PRODUCT_ID { get; set; }
        public string BATCH_ID { get; set; }
    }
}
