namespace PosCommons.Model.Temp
{
    /// <summary>
    ///  配送计划明细表
    /// </summary>
    public class DeliveryPlanItem
    {
        /// <summary>
        /// 排序
        /// </summary>
        public int sequenceNum { get; set; }

        /// <summary>
        /// 配送计划头编号
        /// </summary>
        public string docId { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string productStoreId { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public string enabled { get; set; }

        /// <summary>
        /// 是否同步
        /// </summary>
        public string isSync { get; set; }

    }
}
