using System;

namespace PosCommons.Model
{
    /// <summary>
    /// 补货单明细（在手量、承诺量）; base of the online and offline ReplenishmentItemDetail.
    /// </summary>
    [Serializable]
    public class ReplenishmentItem
    {
        /// <summary>
        /// 在手库存
        /// </summary>
        public decimal? onhand { get; set; }
        /// <summary>
        /// 承诺量
        /// </summary>
        public decimal? promise { get; set; }
    }
}
