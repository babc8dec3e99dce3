namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 线上外卖订单
    /// </summary>
    public class OnLineTakeOutOrder
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 订单结账时间
        /// </summary>
        public string ctime { get; set; }

        /// <summary>
        /// 配送方式(0自取, 1送外卖)
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 预计取餐时间(UTC)
        /// </summary>
        public string ptime { get; set; }

        /// <summary>
        /// 订单金额
        /// </summary>
        public string amount { get; set; }

        /// <summary>
        /// 订单状态(0待接单, 1待食堂取餐, 2已完成, 4已取消)
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 接单状态 新版本增加(1已接单,2拒接单)
        /// </summary>
        public string statusP { get; set; }

        /// <summary>
        /// Payment or platform channel type, stored as text.
        /// </summary>
        public string platformType { get; set; }

        /// <summary>
        /// 每日下单序号
        /// </summary>
        public string seq { get; set; }

        /// <summary>
        /// 是否是Phf订单 (1是,0否)
        ///  新版本增加
        /// </summary>
        public string isPhf { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string userName { get; set; }

        /// <summary>
        /// 固定电话
        /// </summary>
        public string userTelephone { get; set; }

        /// <summary>
        /// 移动电话
        /// </summary>
        public string userMobil { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string userAddress { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 是否是预订单
        /// </summary>
        public string isBook { get; set; }

        /// <summary>
        /// 订单类型，0线上订单，1现场下单
        /// </summary>
        public string orderIndex { get; set; }
        /// <summary>
        /// 订单展示ID
        /// </summary>
        public string showId { get; set; }
        /// <summary>
        /// 订单展示下单时间
        /// </summary>
        public string showCtime { get; set; }
        /// <summary>
        /// 订单展示配送方式
        /// </summary>
        public string showType { get; set; }
        /// <summary>
        /// 订单展示预计取餐时间(UTC)
        /// </summary>
        public string showPtime { get; set; }
        /// <summary>
        /// 订单展示状态
        /// </summary>
        public string showStatus { get; set; }
        /// <summary>
        /// 订单号二维码
        /// </summary>
        public string identifying { get; set; }
        /// <summary>
        /// 订单展示金额
        /// </summary>
        public string showAmount { get; set; }
        /// <summary>
        /// 订单展示平台类型
        /// </summary>
        public string showPlatformType { get; set; }
        /// <summary>
        /// 订单展示当日下单序号
        /// </summary>
        public string showSeq { get; set; }
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string invoiceTitle { get; set; }
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string invoiceTaxpayerId { get; set; }
        /// <summary>
        /// 餐桌位置
        /// </summary>
        public string tableNum { get; set; }
        /// <summary>
        /// 打印次数
        /// </summary>
        public string printNum { get; set; }
        /// <summary>
        /// 是否打印
        /// </summary>
        public string printOrNot { get; set; }
    }

    /// <summary>
    ///外卖订单动态属性
    /// </summary>
    public class OnLineTakeOutOrderItemInfo
    {
        /// <summary>
        /// 菜品名
        /// </summary>
        public string itemName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public string quantity { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public string price { get; set; }

        /// <summary>
        /// 小计
        /// </summary>
        public string total { get; set; }

        /// <summary>
        /// 固定套餐里面的商品
        /// </summary>
        public string setItems { get; set; }

        /// <summary>
        /// 菜品单位
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// 菜品属性
        /// </summary>
        public string foodProperty { get; set; }

        /// <summary>
        /// 菜品类型（normal 单品，set 关联套餐，单品，comb 固定套餐）
        /// </summary>
        public string itemType { get; set; }

        /// <summary>
        /// The details.
        /// </summary>
        public string details { get; set; }

    }






    /// <summary>
    /// 订单优惠信息
    /// </summary>
    public class OnLineTakeOutOrderDiscountInfo
    {
        /// <summary>
        /// 优惠名
        /// </summary>
        public string discountName { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public string amount { get; set; }

    }

    /// <summary>
    /// 订单金额和费用信息
    /// </summary>
    public class OnLineTakeOutOrderAmountInfo
    {
        /// <summary>
        /// 配送费
        /// </summary>
        public string deliveryFee { get; set; }

        /// <summary>
        /// 商品总价
        /// </summary>
        public string totalAmount { get; set; }

        /// <summary>
        /// 实际支付金额
        /// </summary>
        public string actualAmount { get; set; }

        /// <summary>
        /// 非现金优惠（平台优惠）
        /// </summary>
        public string discountAmount { get; set; }

    }

}
