using System;
namespace PosCommons.Model.ReceiveModel
{
	/// <summary>
	/// 出入库明细表
	/// </summary>
	public class ReceiptItemCommandDetail : ReceiptItemCommand
	{
	    /// <summary>
	    /// These names and descriptive fields sit alongside the inherited line fields and carry
	    /// display text for the line.
	    /// </summary>
	    public string productName{get;set;}
	    public string facilityName{get;set;}
	    public string facilityNameFrom{get;set;}
	    public string brandName{get;set;}
	    public string config{get;set;}
		//产品批次编码
		public string thruDate{get;set;}
		//是否有批次
		public string isBatch{get;set;}
		//是否有公司
		public string isCorporation{get;set;}
		//ATTR_VALUE-产地
		public string attrValue{get;set;}

        //商品一卡通条码
		public string idValue1{get;set;}
		/// <summary>
		/// 进货价
		/// </summary>
		public Nullable<decimal> dPrice{get;set;}
		/// <summary>
		/// 明细金额
		/// </summary>
		public Nullable<decimal> amount{
		    get{
		        // A missing price counts as zero rather than blanking the line. For example, price
		        // 2.5 and quantity 4 give 10, and no price with quantity 4 gives 0.
		        return (price ?? 0) * (quantity) ;
		    }
		}
		/// <summary>
		/// 明细进货总价
		/// </summary>
		public Nullable<decimal> dAmount{
		    get{
                // Works the same way as amount but uses the purchase price, so a missing dPrice
                // gives 0. For example, dPrice 1.2 and quantity 5 give 6.
                return (dPrice ?? 0) * (quantity) ;
            }
		}
		/// <summary>
		/// 主条码号
		/// </summary>
		public string zczh { get; set; }
		/// <summary>
		/// 生产厂家
		/// </summary>
		public string sccj { get; set; }
		/// <summary>
		/// 最小陈列单位
		/// </summary>
		public string inventoryUnit { get; set; }
	}
	
	/// <summary>
	/// 出入库头表
	/// </summary>
	public class ReceiveCommandHeaderModel
	{
		/// <summary>
		/// Property names match the column names exactly, and the dates and counts are nullable so
		/// a missing column value can stay null.
		/// </summary>
		public string DOC_ID{get;set;}
		public string EXT_SYSTEM_NO{get;set;}
		public string EXT_DOC_NO{get;set;}
		/// <summary>
		/// Nullable here, unlike ReceiveHeader, so an unset date stays null instead of turning into
		/// DateTime.MinValue.
		/// </summary>
		public Nullable<DateTime> POSTING_DATE{get;set;}
		public string DOC_STATUS{get;set;}
		public string MEMO{get;set;}
		public string STATUS{get;set;}
		/// <summary>
		/// This is an int? here but a decimal in ReceiveHeader and ReceiveHeaderModel, so copying
		/// between these models needs a conversion.
		/// </summary>
		public Nullable<int> PRINT_NUM{get;set;}
		public string BASE_ENTRY{get;set;}
		public string MOVEMENT_TYPE_ID{get;set;}
		public string USER_ID{get;set;}
		public string UPDATE_USER_ID{get;set;}
		public string PRODUCT_STORE_ID{get;set;}
		public string PRODUCT_STORE_ID_FROM{get;set;}
		public Nullable<decimal> AMOUNT{get;set;}
		public Nullable<DateTime> CREATED_STAMP{get;set;}
		public Nullable<DateTime> UPDATED_STAMP{get;set;}
		public string IS_SYNC{get;set;}
	}
	
	/// <summary>
	/// 出入库明细表表
	/// </summary>
	public class ReceiveCommandItemModel
	{
		/// <summary>
		/// Line numbers and box ids are int? here, while ReceiveItemModel holds BOX_ID and
		/// BASE_BOX_ID as strings and line numbers as decimal.
		/// </summary>
		public string DOC_ID{get;set;}
		public string BASE_ENTRY{get;set;}
		public Nullable<int> BASE_LINE_NO{get;set;}
		public Nullable<int> LINE_NO{get;set;}
		public string MEMO{get;set;}
		public Nullable<decimal> QUANTITY{get;set;}
		public string PRODUCT_ID{get;set;}
		public string FACILITY_ID{get;set;}
		public string FACILITY_ID_FROM{get;set;}
		public Nullable<decimal> PRICE{get;set;}
		public string MINOR_UNIT{get;set;}
		public Nullable<decimal> MINOR_QUANTITY{get;set;}
		public string BATCH_ID{get;set;}
		public Nullable<DateTime> CREATED_STAMP{get;set;}
		public Nullable<DateTime> UPDATED_STAMP{get;set;}
		public string PRIMARY_UNIT{get;set;}
		public Nullable<decimal> RECEIVE_QUANTITY{get;set;}
		public Nullable<decimal> DELIVERY_QUANTITY{get;set;}
		public string IS_SYNC{get;set;}
		/// <summary>
		/// BASE_BOX_ID, together with BOX_ID, ties this line to a ReceiveCommandBoxModel row.
		/// </summary>
		public Nullable<int> BASE_BOX_ID{get;set;}
		public Nullable<int> BOX_ID{get;set;}
	}
	
	/// <summary>
	/// 箱号表
	/// </summary>
	public class ReceiveCommandBoxModel
	{
		/// <summary>
		/// A box is identified by DOC_ID together with BOX_ID. WEIGHT and BOX_WEIGHT are kept as
		/// two separate values.
		/// </summary>
		public string DOC_ID{get;set;}
		public Nullable<int> BOX_ID{get;set;}
		public string CARRY_BOX{get;set;}
		public Nullable<decimal> WEIGHT{get;set;}
		public Nullable<decimal> BOX_WEIGHT{get;set;}
		public string BASE_ENTRY{get;set;}
		public string IS_SYNC{get;set;}
		public string PRODUCT_STORE_ID{get;set;}
		public Nullable<int> BASE_BOX_ID{get;set;}
		public Nullable<DateTime> CREATED_STAMP{get;set;}
		public Nullable<DateTime> UPDATED_STAMP{get;set;}
	}
	
	
	/// <summary>
	/// 出入库单头表详情对象
	/// </summary>
	public class ReceiptItemDetail : ReceiptItem
	{
		//商品名
		public string productName {get;set;}
		//仓库名
		public string facilityName {get;set;}
		//发货仓库名
		public string facilityNameFrom {get;set;}
		//品牌名
		public string brandName{get;set;}
		//规格：后台为expandConfig(主条码号+分装量)
		public string config{get;set;}
		//通知数量
		public Nullable<decimal> receiveQuantity{get;set;}
		//配货数量
		public Nullable<decimal> planQuantity {get;set;}
		//是否可编辑修改：2可修改
		public string updateSign{get;set;}
		//NEW_THRU_DATE-批次
		public string thruDate{get;set;}
		//是否可删除
		public bool sign{get;set;}
		//是否有批次
		public string isBatch{get;set;}
		//是否有公司
		public string isCorporation{get;set;}
		//ATTR_VALUE-产地
		public string attrValue{get;set;}
		//工厂编码 BOXID  PRODUCT_MAIN_FACTORY:21
		public string factoryCode{get;set;}
        //商品一卡通条码
		public string idValue1{get;set;}
		/// <summary>
		/// 进货价
		/// </summary>
		public Nullable<decimal> dPrice{get;set;}
		/// <summary>
		/// 明细金额
		/// </summary>
		public Nullable<decimal> amount{get;set;}
		/// <summary>
		/// 明细进货总价
		/// </summary>
		public Nullable<decimal> dAmount{
		    get{
                // A missing dPrice counts as zero. Unlike amount on this class, which is set
                // directly, this total is always derived.
                return (dPrice ?? 0) * (quantity) ;
            }
		}
		/// <summary>
		/// 主条码号
		/// </summary>
		public string zczh { get; set; }
		/// <summary>
		/// 生产厂家
		/// </summary>
		public string sccj { get; set; }
		/// <summary>
		/// 最小陈列单位
		/// </summary>
		public string inventoryUnit { get; set; }
		
		/// <summary>
		/// The ?? operator binds more loosely than *, so this reads as ((quantity ?? 0) * price) ??
		/// 0. A null price makes the product null, and the outer ?? then turns it into 0. For
		/// example, quantity 3 and price 2 give 6.
		/// </summary>
		public Nullable<decimal> rowAmount{get{return (quantity??0) * price??0;}}
		/// <summary>
		///  营销半年度代垫平均采购价（人民币）
		/// </summary>
		public string merge3{get;set;}
		/// <summary>
		/// 上年度代垫平均采购价（人民币）
		/// </summary>
		public string merge4{get;set;}
		/// <summary>
		/// 代垫平均汇率（人民币）
		/// </summary>
		public string merge5{get;set;}

		/// <summary>
		/// 箱唛箱数
		/// </summary>
		public string merge6{get;set;}
	}
	
	/// <summary>
	/// 出入库单头表
	/// PARTY_ID: 供应商	PARTY_ID_FROM: 采购订单需求方
	/// </summary>
	public class ReceiveHeader
	{
		/// <summary>
		/// These dates are not nullable, so an unset value reads as DateTime.MinValue, not null.
		/// </summary>
		public DateTime postingDate{get;set;} //POSTING_DATE
		public DateTime createdStamp{get;set;}//CREATED_STAMP
		public DateTime updatedStamp{get;set;}//UPDATED_STAMP
		/// <summary>
		/// printNum and amount default to 0 when the value is not set.
		/// </summary>
		public decimal printNum{get;set;} //PRINT_NUM
		public decimal amount{get;set;}  //AMOUNT
		public string docId{get;set;} //DOC_ID 
		public string extSystemNo{get;set;} //EXT_SYSTEM_NO 
		public string extDocNo{get;set;} //EXT_DOC_NO 
		public string docStatus{get;set;} //DOC_STATUS
		public string memo{get;set;} //MEMO
		public string status{get;set;} //STATUS
		public string partyId{get;set;} //PARTY_ID
		public string partyIdFrom{get;set;} //PARTY_ID_FROM
		public string isSync{get;set;} //IS_SYNC
		public string baseEntry{get;set;} //BASE_ENTRY
		public string movementTypeId{get;set;} //MOVEMENT_TYPE_ID
		public string userId{get;set;} //USER_ID
		public string updateUserId{get;set;} //UPDATE_USER_ID
		public string productStoreId{get;set;} //PRODUCT_STORE_ID
		public string productStoreIdFrom{get;set;} //PRODUCT_STORE_ID_FROM
	}
	
	/// <summary>
	/// 出入库单头表
	/// </summary>
	public class ReceiveHeaderModel
	{
		/// <summary>
		/// This class matches ReceiveHeader field for field but uses column-style names. It also
		/// adds MAC_ADDR and IP_ADDR, which ReceiveHeader does not have.
		/// </summary>
		public DateTime POSTING_DATE{get;set;} //POSTING_DATE
		public DateTime CREATED_STAMP{get;set;}//CREATED_STAMP
		public DateTime UPDATED_STAMP{get;set;}//UPDATED_STAMP
		public decimal PRINT_NUM{get;set;} //PRINT_NUM
		public decimal AMOUNT{get;set;}  //AMOUNT
		public string DOC_ID{get;set;} //DOC_ID 
		public string EXT_SYSTEM_NO{get;set;} //EXT_SYSTEM_NO 
		public string EXT_DOC_NO{get;set;} //EXT_DOC_NO 
		public string DOC_STATUS{get;set;} //DOC_STATUS
		public string MEMO{get;set;} //MEMO
		public string STATUS{get;set;} //STATUS
		public string PARTY_ID{get;set;} //PARTY_ID
		public string PARTY_ID_FROM{get;set;} //PARTY_ID_FROM
		public string IS_SYNC{get;set;} //IS_SYNC
		public string BASE_ENTRY{get;set;} //BASE_ENTRY
		public string MOVEMENT_TYPE_ID{get;set;} //MOVEMENT_TYPE_ID
		public string USER_ID{get;set;} //USER_ID
		public string UPDATE_USER_ID{get;set;} //UPDATE_USER_ID
		public string PRODUCT_STORE_ID{get;set;} //PRODUCT_STORE_ID
		public string PRODUCT_STORE_ID_FROM{get;set;} //PRODUCT_STORE_ID_FROM
	    public string MAC_ADDR { get; set; }    //MAC_ADDR
	    public string IP_ADDR { get; set; }     //IP_ADDR
	}
	
	/// <summary>
	/// 出入库详情表
	/// </summary>
	public class ReceiveItem
	{
		/// <summary>
		/// Only price is nullable on this item. Quantities and line numbers default to 0 when
		/// unset.
		/// </summary>
		public DateTime createdStamp{get;set;}//CREATED_STAMP
		public DateTime updatedStamp{get;set;}//UPDATED_STAMP
		public decimal quantity{get;set;} //QUANTITY
		public decimal minorQuantity{get;set;}//MINOR_QUANTITY
		public decimal deliveryQuantity{get;set;} //DELIVERY_QUANTITY
		public decimal baseLineNo{get;set;} //BASE_LINE_NO
		public decimal lineNo{get;set;} //LINE_NO
		public Nullable<decimal> price {get;set;} //PRICE
		public string docId{get;set;} //DOC_ID
		public string baseEntry{get;set;} //BASE_ENTRY
		public string memo{get;set;} //MEMO
		public string productId{get;set;} //PRODUCT_ID
		public string facilityId{get;set;} //FACILITY_ID
		public string facilityIdFrom{get;set;} //FACILITY_ID_FROM
		public string minorUnit{get;set;} //MINOR_UNIT
		public string batchId{get;set;} //BATCH_ID
		/// <summary>
		/// boxId is a string here, while the command models hold BOX_ID as int?.
		/// </summary>
		public string boxId{get;set;} //BOX_ID
		public string primaryUnit{get;set;} //PRIMARY_UNIT
		public string isSync{get;set;} //IS_SYNC
	}
	/// <summary>
	/// 出入库详情表
	/// </summary>
	public class ReceiveItemModel
	{
		/// <summary>
		/// This is the column-named counterpart of ReceiveItem, with BASE_BOX_ID added on top.
		/// </summary>
		public DateTime CREATED_STAMP{get;set;}//CREATED_STAMP
		public DateTime UPDATED_STAMP{get;set;}//UPDATED_STAMP
		public decimal QUANTITY{get;set;} //QUANTITY
		public decimal MINOR_QUANTITY{get;set;}//MINOR_QUANTITY
		public decimal DELIVERY_QUANTITY{get;set;} //DELIVERY_QUANTITY
		public decimal BASE_LINE_NO{get;set;} //BASE_LINE_NO
		public decimal LINE_NO{get;set;} //LINE_NO
		public Nullable<decimal> PRICE {get;set;} //PRICE
		public string DOC_ID{get;set;} //DOC_ID
		public string BASE_ENTRY{get;set;} //BASE_ENTRY
		public string MEMO{get;set;} //MEMO
		public string PRODUCT_ID{get;set;} //PRODUCT_ID
		public string FACILITY_ID{get;set;} //FACILITY_ID
		public string FACILITY_ID_FROM{get;set;} //FACILITY_ID_FROM
		public string MINOR_UNIT{get;set;} //MINOR_UNIT
		public string BATCH_ID{get;set;} //BATCH_ID
		public string BOX_ID{get;set;} //BOX_ID
		public string PRIMARY_UNIT{get;set;} //PRIMARY_UNIT
		public string IS_SYNC{get;set;} //IS_SYNC
		/// <summary>
		/// Stored as a string, unlike the int? BASE_BOX_ID on the command models.
		/// </summary>
		public string BASE_BOX_ID { get; set; }   //BASE_BOX_ID
	}
}
