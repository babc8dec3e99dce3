/*
 * Summary of one call order: its id, entry and arrival dates, communication and order status
 * strings, item count, and a completion flag held as text.
 */
#region

using System;

#endregion

namespace PosCommons.Model.CallGoodsModel
{
    public class CallOrdersModel
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime? entryDate { get; set; }
        /// <summary>
        /// 订单沟通状态（字典表，如要货订单等）
        /// </summary>
        public string communicateStatus { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string orderStatus { get; set; }

        /// <summary>
        /// totalItem is nullable, so an order with no count stays null rather than reading as 0.
        /// </summary>
        public int? totalItem { get; set; }

        public DateTime? arrivalDate { get; set; }

        public string isComplete { get; set; }
    }
}
