using System;
namespace PosCommons.Model.QrcodeModel
{
	/// <summary>
	/// 包装件盘点表模型
	/// </summary>
	public class QrcodeStocktaking
	{
		public string qrcodeCode{get;set;}//编码
		public string stocktakingId{get;set;}//盘点单号
		public string status{get;set;}//状态
		/// <summary>
		/// Neither timestamp is nullable, so a row that has not been weighed or counted yet shows
		/// DateTime.MinValue.
		/// </summary>
		public DateTime stocktakingWeighStamp{get;set;}//盘点称量时间
		public DateTime stocktakingStamp{get;set;}//盘点时间
		public string product_id{get;set;}//商品编码
	}
	/// <summary>
	/// 包装件盘点表模型
	/// </summary>
	public class QrcodeStocktakingModel
	{
		/// <summary>
		/// This is the column-named counterpart of QrcodeStocktaking. Note that PRODUCT_ID maps to
		/// product_id there.
		/// </summary>
		public string QRCODE_CODE{get;set;}//编码
		public string STOCKTAKING_ID{get;set;}//盘点单号
		public string STATUS{get;set;}//状态
		public DateTime STOCKTAKING_WEIGH_STAMP{get;set;}//盘点称量时间
		public DateTime STOCKTAKING_STAMP{get;set;}//盘点时间
		public string PRODUCT_ID{get;set;}//商品编码
	}
	
	/// <summary>
	/// 包装件信息表模型
	/// </summary>
	public class QrcodeInfo
	{
		public string qrcodeCode{get;set;}//编码
		public string qrcodeNo{get;set;}//二维码
		public string productStoreId{get;set;}//门店编码
		public string productId{get;set;}//商品编码
		public decimal productWeight{get;set;}//称重
		public decimal productTotalPrice{get;set;}//标价
		public string status{get;set;}//状态
		public DateTime createStamp{get;set;}//生成时间
		/// <summary>
		/// The receipt and sale times default to DateTime.MinValue until they are set, because
		/// DateTime cannot be null.
		/// </summary>
		public DateTime receiveGoodsStamp{get;set;}//收货时间
		public DateTime saleStamp{get;set;}//卖出时间
	}
	/// <summary>
	/// 包装件信息表模型
	/// </summary>
	public class QrcodeInfoModel
	{
		/// <summary>
		/// This is the column-named counterpart of QrcodeInfo, holding the same weight and price
		/// decimals.
		/// </summary>
		public string QRCODE_CODE{get;set;}//编码
		public string QRCODE_NO{get;set;}//二维码
		public string PRODUCT_STORE_ID{get;set;}//门店编码
		public string PRODUCT_ID{get;set;}//商品编码
		public decimal PRODUCT_WEIGHT{get;set;}//称重
		public decimal PRODUCT_TOTAL_PRICE{get;set;}//标价
		public string STATUS{get;set;}//状态
		public DateTime CREATE_STAMP{get;set;}//生成时间
		public DateTime RECEIVE_GOODS_STAMP{get;set;}//收货时间
		public DateTime SALE_STAMP{get;set;}//卖出时间
	}
	
	/// <summary>
	/// 包装件门店表模型
	/// </summary>
	public class QrcodeProductStore
	{
		public string qrcodeCode{get;set;}//编码
		public string productStoreId{get;set;}//门店编码
		public DateTime createdStamp{get;set;}//创建时间
	}
	/// <summary>
	/// 包装件门店表模型
	/// </summary>
	public class QrcodeProductStoreModel
	{
		/// <summary>
		/// The timestamp is named CREATE_STAMP here but createdStamp in QrcodeProductStore, so
		/// mapping these two by name will not pair them.
		/// </summary>
		public string QRCODE_CODE{get;set;}//编码
		public string PRODUCT_STORE_ID{get;set;}//门店编码
		public DateTime CREATE_STAMP{get;set;}//创建时间
	}
}
