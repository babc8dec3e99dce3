/*
 * Holds one product line of a goods call: package size, call quantity, recent sales figures and
 * unit price. It also derives the line's amount from those values.
 */
#region

using System;

#endregion

namespace PosCommons.Model.CallGoodsModel
{
    public class CallGoodsModel
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public String productId { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public String productName { get; set; }
        /// <summary>
        /// 包装单位
        /// </summary>
        public String unit { get; set; }
        public int? packageQuantity { get; set; }
        /// <summary>
        /// 叫货数量
        /// </summary>
        public int? callQuantity { get; set; }
        public int? lastWeekSameSales { get; set; }
        public int? lastWeekNextSales { get; set; }
        public int? averageDailySales { get; set; }
        public double price { get; set; }

        /// <summary>
        /// priceAmount multiplies price by callQuantity and counts a null callQuantity as zero. For
        /// example, price 2.5 with callQuantity 4 gives 10.0, and a null callQuantity gives 0.
        /// </summary>
        public double priceAmount
        {
            get { return price * callQuantity.GetValueOrDefault();}
        }
    }
}
