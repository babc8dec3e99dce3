/*
 * Describes one selectable payment method: type id, description, limits, change rule, status and
 * external id. A read-only method property joins the type id and description for display.
 */
namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// 支付方式
    /// </summary>
    public class PayMethods
    {
        public string paymentMethodTypeId { get; set; }
        public string description { get; set; }
        /// <summary>
        /// preferentialRange is nullable while maxAmount and returnAmount are not, so only this
        /// limit can be absent; the other two read as 0 when unset.
        /// </summary>
        public decimal? preferentialRange { get; set; }
        public string mark { get; set; }
        public string isChange { get; set; }
        public string seqNum { get; set; }
        public string defaultGlAccountId { get; set; }
        public string mnemonicCode { get; set; }
        public string otherName { get; set; }
        public string incomeRule { get; set; }
        public decimal maxAmount { get; set; }//单笔支付限额
        public decimal returnAmount { get; set; }//已确认的退货金额不超过此支付方式金额S
        public int payTypeIndex { get; set; }
        public string extPaymentId { get; set; } //第三方外部优惠券id，会员卡对应的是yd_sweepstakes_doc t.ext_id
        public int status { get; set; } // 0:正常 1:不允许使用 2:不建议使用  3:即将过期
        public string descriptionExt { get; set; } // 几个字，备注

        /// <summary>
        /// Built fresh on each read by joining paymentMethodTypeId and description with a hyphen.
        /// For example, "A1" and "Cash" give "A1-Cash". A null part becomes empty, so null and
        /// "Cash" give "-Cash".
        /// </summary>
        public string method
        {
            get
            {
                return paymentMethodTypeId + "-" + description;
            }
        }

        public string sysTransactionId { get; set; }
    }
}
