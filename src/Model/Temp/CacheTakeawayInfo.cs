namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 外卖订单缓存信息
    /// </summary>
    public class CacheTakeawayInfo
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 平台
        /// </summary>
        public string platform { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public string printNum { get; set; }

        /// <summary>
        /// 打印时间
        /// </summary>
        public string printTime { get; set; }

        /// <summary>
        /// 就餐状态
        /// </summary>
        public string isDiningStatus { get; set; }
    }
}
