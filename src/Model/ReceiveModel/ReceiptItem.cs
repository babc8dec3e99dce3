using System;

namespace PosCommons.Model.ReceiveModel
{
    /// <summary>
    /// 收货指令明细; base of ReceiptItemCommandDetail.
    /// </summary>
    [Serializable]
    public class ReceiptItemCommand
    {
        public decimal? price { get; set; }
        public decimal? quantity { get; set; }
    }

    /// <summary>
    /// 收货明细; base of ReceiptItemDetail.
    /// </summary>
    [Serializable]
    public class ReceiptItem
    {
        public decimal? price { get; set; }
        public decimal? quantity { get; set; }
    }
}
