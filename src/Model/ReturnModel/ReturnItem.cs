/*
 * A return line as shown and edited in a list, extending BaseModel. It holds the product, the
 * quantities and paid amounts as strings, rounding settings, and display helper strings with a
 * selection flag.
 */
namespace PosCommons.Model.ReturnModel
{
    public class ReturnItem : BaseModel
    {
        public string ID { get; set; }
        public string orderId { get; set; }
        public string productId { get; set; }
        public string productName { get; set; }
        /// <summary>
        /// saleNum, price and realPay, like their original counterparts, are strings, so amounts
        /// must be parsed before arithmetic; "12.50" parses to 12.5.
        /// </summary>
        public string saleNum { get; set; }
        public string returnReason { get; set; }
        public string price { get; set; }
        public string realPay { get; set; }
        public string typeId { get; set; }
        public string unit { get; set; }
        public decimal? proTare { get; set; } // 去皮
        public string orderLineNo { get; set; }
        public string originalSaleNum { get; set; }
        public string originalRealPay { get; set; }
        public string malingWay { get; set; }
        /// <summary>
        /// malingDigits is int?, so null means no digit count is set, while malingWay stays a
        /// string.
        /// </summary>
        public int? malingDigits { get; set; }
        public string memberPoint { get; set; }
        public string qrcodeCode { get; set; } // 电子凭证
        // 列表显示客户要求和创建时间
        public string otherName { get; set; }
        public string productStr { get; set; } // 用于反射显示product信息
        public string numStr { get; set; } // 用于反射显示支付信息
        /// <summary>
        /// Defaults to false, so each new item starts unselected.
        /// </summary>
        public bool check { get; set; }
    }
}
