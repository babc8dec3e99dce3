namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 配送计划头表
    /// </summary>
    public class DeliveryPlanHeader
    {
        /// <summary>
        /// 配送计划头编号
        /// </summary>
        public string docId { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public string enabled { get; set; }

        /// <summary>
        /// 窗口编号
        /// </summary>
        public string windowId { get; set; }

        /// <summary>
        /// 是否同步
        /// </summary>
        public string isSync { get; set; }
    }
}
