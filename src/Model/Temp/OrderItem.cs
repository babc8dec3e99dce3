using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// One order line. quantity and minorQuantity are strings, while the return and price fields
    /// are nullable decimals. As its comment says, attrName5 is displayPrice divided by attrName4;
    /// for example 8 / 10 gives 0.8.
    /// </summary>
    public class OrderItem
    {
		/// <summary>
        /// 订单编码
        /// </summary>
		public string orderId { get; set; }

		/// <summary>
        /// 订单行号
        /// </summary>
		public string orderItemSeqId { get; set; }

		/// <summary>
        /// 外部平台子订单编码
        /// </summary>
		public string externalId { get; set; }


		/// <summary>
        /// 商品编码
        /// </summary>
		public string productId { get; set; }
        /// <summary>
        /// Product name kept on the line itself, alongside productId.
        /// </summary>
        public string productName { get; set; }

		/// <summary>
        /// 实售价格
        /// </summary>
		public decimal? displayPrice { get; set; }

		/// <summary>
        /// 本次获得积分
        /// </summary>
		public string itemIntegral { get; set; }
        /// <summary>
        /// 商品库存状态
        /// </summary>
		public string attrName2 { get; set; }


		/// <summary>
        /// 商品保质期
        /// </summary>
		public string attrName3 { get; set; }
        /// <summary>
        /// 该商品为会员价格的原价（退货时需要）
        /// </summary>
		public string attrName4 { get; set; }
        /// <summary>
        /// 打折价格=实售价格(displayPrice)/会员价格(attrName4)
        /// </summary>
		public string attrName5 { get; set; }
        /// <summary>
        /// 商品菜单价格,退货时需要（当饥券商品和活动折扣商品退货需要用到，退货有时要验算价格）
        /// </summary>
		public string attrName6 { get; set; }


		/// <summary>
        /// 商品数量
        /// </summary>
		public string quantity { get; set; }


		/// <summary>
        /// 主单位商品数量
        /// </summary>
		public string minorQuantity { get; set; }


		/// <summary>
        /// 库位编码
        /// </summary>
		public string facilityId { get; set; }


		/// <summary>
        /// 商品批次号
        /// </summary>
		public string batchId { get; set; }


		/// <summary>
        /// 该商品参与的促销活动
        /// </summary>
		public string promoId { get; set; }


		/// <summary>
        /// 创建时间
        /// </summary>
		public DateTime createdStamp { get; set; }



		/// <summary>
        /// 最新修改时间
        /// </summary>
		public DateTime lastUpdatedStamp { get; set; }
        /// <summary>
        ///  存储 该商品的条形码（退货需要用到，特别是一品多码的产品，退出主单位商品扫条码）
        /// </summary>
		public string attrName1 { get; set; }
        /// <summary>
        /// 是否主商品
        /// </summary>
		public string isMain { get; set; }

        /// <summary>
        /// 是否为赠品
        /// </summary>
        public string isGift { get; set; }

        /// <summary>
        /// 绑定定制配方其他操作的名字
        /// </summary>
        public string otherName { get; set; }

        /// <summary>
        /// 已退货数量
        /// </summary>
        public decimal? returnQuantity { get; set; }

        /// <summary>
        /// 已退货金额
        /// </summary>
        public decimal? returnAmount { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal? unitPrice { get; set; }

        /// <summary>
        /// 未折扣金额
        /// </summary>
        public decimal? basePrice { get; set; }
    }
}
