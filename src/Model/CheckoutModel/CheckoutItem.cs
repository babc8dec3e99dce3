#region

using System;

#endregion

namespace PosCommons.Model.CheckoutModel
{
    /// <summary>
    /// Payment method code with its display text.
    /// </summary>
    public class PaymentTerm
    {
        /// <summary>
        /// 支付方式类型编号
        /// </summary>
        public String paymentMethodTypeId { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public String description { get; set; }
    }
    /// <summary>
    /// Summary row of a checkout report for one payment method.
    /// </summary>
    public class CheckoutItem
    {
        /// <summary>
        /// Row number in the summary, kept as text.
        /// </summary>
        public String serialNumber { get; set; }
        /// <summary>
        /// 支付类型
        /// </summary>
        public String paymentMethod { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public Decimal? totalMoney { get; set; }

        /// <summary>
        /// Code of the payment method, where paymentMethod holds its display name.
        /// </summary>
        public String paymentMethodTypeId { get; set; }

        /// <summary>
        /// 打印联数
        /// </summary>
        public String numberOfCopies { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String payNote { get; set; }

        /// <summary>
        /// Number of payments counted in this row.
        /// </summary>
        public int totalNum { get; set; }

        /// <summary>
        /// Total amount noted for this row.
        /// </summary>
        public Decimal? totalPayNote { get; set; }

        /// <summary>
        /// 收入规则
        /// </summary>
        public string incomeRule { get; set; }
    }
    /// <summary>
    /// Payment line of a receipt. Every field is text ready to print.
    /// </summary>
    public class payItem
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string serialNumber { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 支付类型名称
        /// </summary>
        public string paymentTypeName { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string totalNum { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string payNote { get; set; }
    }
    /// <summary>
    /// Sale line of a receipt. Every field is text ready to print.
    /// </summary>
    public class SalesItem
    {
        /// <summary>
        /// Row number, kept as text.
        /// </summary>
        public string serialNum { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 产品ID
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string productName { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string quality { get; set; }
        /// <summary>
        /// 产品单价
        /// </summary>
        public string displayPrice { get; set; }
        /// <summary>
        /// 产品小计金额
        /// </summary>
        public string unitPrice { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public string discountAmount { get; set; }
    }
}
