using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 外卖默认单号设置
    /// </summary>
    public class TakeoutSetUp
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string productStoreId { get; set; }
        
        /// <summary>
        /// 外卖小票单号设置
        /// </summary>
        public string takeOrdersSetUp { get; set; }

        /// <summary>
        /// 外卖小票碎票打印设置
        /// </summary>
        public string printSmallTicket { get; set; }

        /// <summary>
        /// 外卖二维码设置
        /// </summary>
        public string barCode { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createdStamp { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime updatedStamp { get; set; }
    }
}
