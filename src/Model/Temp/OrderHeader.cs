using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Sales order header. grandTotal and displayPrice are non-nullable decimals, so a missing
    /// value reads as 0. The attrNameN fields carry the meanings written above each of them.
    /// </summary>
    public class OrderHeader
    {
		/// <summary>
        /// 订单编码 20150707001001001
        /// </summary>
		public string orderId { get; set; }



		/// <summary>
        /// 外部平台订单编码 小于20字符
        /// </summary>
		public string externalId { get; set; }
        /// <summary>
        /// 小票打印次数
        /// </summary>
		public string printNum { get; set; }


		/// <summary>
        /// Pos编码+班次号
        /// </summary>
		public string productStoreId { get; set; }



		/// <summary>
        /// 收银员登录ID
        /// </summary>
		public string createdBy { get; set; }


        /// <summary>
        /// Order total; it is 0 when not set.
        /// </summary>
        public decimal grandTotal { get; set; }

        public decimal displayPrice{get;set;}

		/// <summary>
        /// 创建时间
        /// </summary>
		public DateTime createdStamp { get; set; }



		/// <summary>
        /// 最后修改时间
        /// </summary>
		public DateTime lastUpdatedStamp { get; set; }

		/// <summary>
        /// 订单状态ID
        /// </summary>
		public string statusId { get; set; }
        /// <summary>
        /// 预留属性3 存储 支付平台渠道
        /// </summary>
		public string attrName3 { get; set; }
        /// <summary>
        /// 存储 返回单号
        /// </summary>
		public string attrName4 { get; set; }
        /// <summary>
        /// 返回状态,wait:等待返回；finished：返回完成
        /// </summary>
		public string attrName5 { get; set; }
        /// <summary>
        /// 存储 返回POS
        /// </summary>
		public string attrName6 { get; set; }


		/// <summary>
        /// 销售渠道
        /// </summary>
		public string salesChannelEnumId { get; set; }


        /// <summary>
        /// 会员卡号
        /// </summary>
		public string partyId { get; set; }


		/// <summary>
        /// 使用积分
        /// </summary>
		public string orderIntegral { get; set; }
        /// <summary>
        /// 优惠券
        /// </summary>
		public string productPromoId { get; set; }


		/// <summary>
        /// 店铺编码
        /// </summary>
		public string attrName1 { get; set; }


		/// <summary>
        /// 操作员编码或者会员卡号
        /// </summary>
		public string attrName2 { get; set; }


		/// <summary>
        /// 是否有退货
        /// </summary>
		public string returnStatus { get; set; }

		/// <summary>
        /// 是否有退货出库
        /// </summary>
		public string warehouseStatus { get; set; }

		/// <summary>
        /// 是否有退货申请单
        /// </summary>
		public string returnApplyStatus { get; set; }
    }
}
