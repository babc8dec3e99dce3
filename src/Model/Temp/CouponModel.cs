using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 用于pos的优惠券实体
    /// </summary>
    [Serializable]
    public class CouponModel
    {
        /// <summary>
        /// 优惠券号
        /// </summary>
        public string couponCode { get; set; }

        /// <summary>
        /// 优惠券名称(面值)
        /// </summary>
        public string couponName { get; set; }

        /// <summary>
        /// 优惠券有效期
        /// </summary>
        public string validTimeEnd { get; set; }
        /// <summary>
        /// 券的折扣
        /// </summary>
        public decimal? couponInterests { get; set; }
        /// <summary>
        /// 折扣券(F),赠品券(G),现金券(V)
        /// </summary>
        public string couponFlAmount { get; set; }
        /// <summary>
        /// 类型为折扣券时，有效，将该值传入到支付接口，以便查询优惠券折扣
        /// </summary>
        public int type { get; set; } = 0;
        /// <summary>
        /// 小票上面展示的金额
        /// </summary>
        public int available { get; set; }
    }
}
