using System;

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// Header of a suspended (held) order. Its lines are PauseOrderItem records that share the same
    /// pauseOrderId.
    /// </summary>
    public class PauseOrder
    {
        /// <summary>
        /// 购买总件数
        /// </summary>
        public int? productNum { get; set; }

        /// <summary>
        /// 产品总额
        /// </summary>
        public decimal? amountSum { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createdStamp { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime updatedStamp { get; set; }

        /// <summary>
        /// 挂单id
        /// </summary>
        public string pauseOrderId { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string partyId { get; set; }

        /// <summary>
        /// 会员积分
        /// </summary>
        public string partyIntegral { get; set; }

        /// <summary>
        /// 会员余额
        /// </summary>
        public string memberBalance { get; set; }
    }
}
