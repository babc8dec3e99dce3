namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 出库窗口表
    /// </summary>
    public class DeliveryWindow
    {
        /// <summary>
        /// 计划编号
        /// </summary>
        public string docId { get; set; }

        /// <summary>
        /// 单店店铺编号
        /// </summary>
        public string productStoreId { get; set; }

        /// <summary>
        /// 仓库编号
        /// </summary>
        public string facilityId { get; set; }

        /// <summary>
        /// 出库窗口编号
        /// </summary>
        public string windowId { get; set; }

        /// <summary>
        /// 电脑端登录编码
        /// </summary>
        public string scaleId { get; set; }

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
