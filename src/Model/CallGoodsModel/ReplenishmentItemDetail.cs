/*
 * Defines a warehouse facility type constant and a serializable replenishment line that extends
 * ReplenishmentItem with names, quantities and price. Available stock and sale amount are computed
 * on each read rather than stored. Available stock comes from the inherited onhand minus promise,
 * and sale amount from quantity times price.
 */
#region

using System;

#endregion

namespace PosCommons.Model.CallGoodsModel
{
    public class FacilityType
    {
        public const String WarehouseTypeZP = "WAREHOUSE";
    }
    [Serializable]
    public class ReplenishmentItemDetail : ReplenishmentItem
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public String productName { get; set; }
        /// <summary>
        /// 产品单位
        /// </summary>
        public String saleUnit { get; set; }

        /// <summary>
        /// 产品类别名称
        /// </summary>
        public String productCategoryName { get; set; }

        /// <summary>
        /// 建议叫货量
        /// </summary>
        public Decimal? quantity { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public String facilityName { get; set; }
        /// <summary>
        /// 建议叫货量
        /// </summary>
        public Decimal recommendQuantity { get; set; }
        /// <summary>
        /// 可用库存
        /// D=A-C
        /// </summary>
        public Decimal? availableQuantity
        {
            // Computes onhand minus promise. A null difference prints as an empty string, so the
            // result falls back to 0. For example, onhand 10 and promise 3 give 7, while a null
            // difference gives 0.
            get
            {
                return Convert.ToDecimal((Decimal?)(!String.IsNullOrEmpty((onhand - promise).ToString()) ? onhand - promise : 0));
            }
            set
            {
                value = !String.IsNullOrEmpty(availableQuantity.ToString()) ? availableQuantity : 0;
            }
        }
        /// <summary>
        /// 价格
        /// </summary>
        public Decimal? price { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public Decimal? saleAmount
        {
            // Truncates quantity to an int before multiplying and treats a null quantity or price
            // as zero. For example, quantity 2.7 and price 5 give 10, not 13.5.
            get { return ((!quantity.HasValue ? 0 : (int)quantity.Value) * (!price.HasValue ? decimal.Zero : price.Value)); }
        }
        /// <summary>
        /// 主条码
        /// </summary>
        public String description { get; set; }
        /// <summary>
        /// 计算出的建议叫货量
        /// </summary>
        public Decimal? calculationQuantity { get; set; }
        /// <summary>
        /// 数量转换系数
        /// </summary>
        public Decimal? quantityCoefficient { get; set; }
    }
}
