namespace PosCommons.Model.SalesFlowModel
{
	/// <summary>
	/// 支付项
	/// </summary>
	public class PaymentItems
	{
        //序号
		public string number{get;set;}
		//支付方式
		public string paymentMethod{get;set;}
		//备注
		public string paymentRemark{get;set;}
		//支付类型
		public string paymentType{get;set;}
        //订单金额
		public string orderAmount{get;set;}
		//实收金额
		public string receiptAmount{get;set;}
		//收款金额
		public string amountReceived{get;set;}
        //找零金额，如果收款金额比较实收金额少则为0
		public string changeAmount{get;set;}
	}
	
	/// <summary>
	/// 线上订单表头
	/// </summary>
	public class OnLineOrderHeads
	{
		//线上单号-DOC_ID
		public string saleDocId{get;set;}
		//订单日期-POSTING_DATE
		public string xsDate{get;set;}
		//消费时间-POSTING_DATE
		public string rptDate{get;set;}
		//票据打印时间-UPDATED_STAMP
		public string updateTime{get;set;}
		//线上单号-EXT_DOC_NO
		public string extDocNo{get;set;}
		//订单来源-PLATFORM
		public string platform{get;set;}
        //线上订单一卡通code
		public string primeAmount{get;set;}
		//线上订单一卡通兑换金额
		public string rebateAmount{get;set;}
		//线上订单一卡通抵扣
		public string malingAmount{get;set;}
        //线上订单一卡通优惠券
		public string promoAmount{get;set;}
		/// <summary>
		/// Every amount in these payment and order classes is a string, so callers must parse the
		/// text before doing any arithmetic or comparison with it.
		/// </summary>
		public string promoText{get;set;}
	}
	
	/// <summary>
	/// 线上订单明细
	/// </summary>
	public class OnLineOrderItems
	{
		//EXT_DOC_SUB_ID-序号
		public string number{get;set;}
		//DOC_ID-线上单号
		public string docId{get;set;}
		//PRODUCT_ID-商品ID
		public string productId{get;set;}
		//PRODUCT_NAME-商品名
		public string productName{get;set;}
		//CATEGORY_NAME-商品类别
		public string productCategoryName{get;set;}
		//UOM-商品单位
		public string uom{get;set;}
        //UNIT_PRICE-单价
		public string unitPrice{get;set;}
        //QUANTITY-数量
		public string quantity{get;set;}
		//FAVORABLE-优惠金额
		public string rebateAmount{get;set;}
		//BOM_AMOUT-BOM商品金额
		public string bomAmout{get;set;}
		//DISCOUNT_AMOUT-BOM商品折扣金额
		public string discountAmout{get;set;}
		//AMOUNT-总价
		public string discountAmount{get;set;}
		/// <summary>
		/// Prices, quantities and amounts on this line item are also strings, so they need parsing
		/// before any total is worked out.
		/// </summary>
		public string promoText{get;set;}
	}
	
	/// <summary>
	/// 线上订单支付项
	/// </summary>
	public class OnLinePaymentItems
	{
		//返回单据支付方式表id
		public string number{get;set;}
		//出入库表头单据
		public string docId{get;set;}
		//支付类型
		public string type{get;set;}
		//支付类型名
		public string paymentTypeName{get;set;}
		//付款交易号
		public string payOrderNo{get;set;}
		//外卖平台订单订单号
		public string takeawayOrderNo{get;set;}
		//实付金额
		public string paymentAmount{get;set;}
		//支付金额
		public string aoumt{get;set;}
		//找零金额
		public string changeAmount{get;set;}

	}
}
