/*
 * Property-only data records for delivery commands, delivery documents with their items and boxes,
 * delivery plans, tare weights, prices, products and transfers; apart from auto-properties, the
 * only logic is two computed getters. Each header and item class carries DOC_ID and BASE_ENTRY,
 * and each DtlModel subclass adds further fields to its base record. ManualDeliveryModel,
 * AotuDeliveryModel and DeliveryMDBSModel bundle these records into one object, and DeliveryTbl
 * holds string-typed counterparts of ManualDeliveryModel's object members. The classes share no
 * state and need no call order; every property holds its type's default until assigned.
 */
using System;
using System.Collections.Generic;

namespace PosCommons.Model.DistributeModel
{
    /// <summary>
    /// Holds one CUR_VERSION string per PRODUCT_STORE_ID. Both timestamps are nullable, so any code
    /// that orders or compares rows by them must handle null.
    /// </summary>
    public class DisVersion
    {
        public string PRODUCT_STORE_ID { get; set; }
        public string CUR_VERSION { get; set; }
        public DateTime? CREATE_TIME { get; set; }
        public DateTime? UPDATE_TIME { get; set; }
    }

    /// <summary>
    /// IS_PS is a string rather than a bool, so checks against it must match the exact text stored.
    /// </summary>
    public class ProductStoreIsEnableModel
    {
        public string PRODUCT_STORE_ID { get; set; }
        public string PRODUCT_ID { get; set; }
        public string IS_PS { get; set; }
    }

    /// <summary>
    /// Shares FL_CODE, FX_CODE and FX_NAME with ZdevParamType; this class carries FL_REMARK and a
    /// creation stamp instead of FL_NAME.
    /// </summary>
    public class ZdevParamContent
    {
        public string FL_CODE { get; set; }
        public string FX_CODE { get; set; }
        public string FX_NAME { get; set; }
        public string FL_REMARK { get; set; }
        public DateTime? CREATED_STAMP { get; set; }
    }

    /// <summary>
    /// TARE, SCALE_BEGIN and SCALE_END are strings, so a numeric range check must parse them first;
    /// compared as text, "10" sorts before "9".
    /// </summary>
    public class ZdevDeliveryTare
    {
        public string DOC_ID { get; set; }
        public string PRODUCT_ID { get; set; }
        public string FACTORY_ID { get; set; }
        public string TARE { get; set; }
        public string SCALE_BEGIN { get; set; }
        public string SCALE_END { get; set; }
        public DateTime? CREATED_STAMP { get; set; }
        public string GEO_ID { get; set; }
    }

    /// <summary>
    /// QUANTITY is a non-nullable decimal, so a row that never sets it reads 0 rather than null,
    /// while REQ_NUM and PS_CONVER stay as text.
    /// </summary>
    public class ProductShipmentBoxType
    {
        public string PRODUCT_ID { get; set; }

        public string REQ_NUM { get; set; }

        public string SHIPMENT_BOX_TYPE_ID { get; set; }

        public decimal QUANTITY { get; set; }

        public string TYPE { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string PS_CONVER { get; set; }
    }

    public class ZdevParamType
    {
        public string FL_CODE { get; set; }
        public string FX_CODE { get; set; }
        public string FL_NAME { get; set; }
        public string FX_NAME { get; set; }
    }

    /// <summary>
    /// Holds a price for one product between a source store and a target store. PRICE and PRICE1
    /// are both nullable, so null means no value rather than zero.
    /// </summary>
    public class StoreDeliveryPriceModel
    {
        public string PRODUCT_STORE_ID_FROM { get; set; }

        public string PRODUCT_STORE_ID_TO { get; set; }

        public string PRODUCT_ID { get; set; }

        public decimal? PRICE { get; set; }
        public decimal? PRICE1 { get; set; }
    }

    /// <summary>
    /// [Serializable] lets serializers that require the attribute handle this record; the attribute
    /// is not inherited, which is why each derived record below repeats it.
    /// </summary>
    [Serializable]
    public class DeliveryPlanModel
    {
        public string DOC_ID { get; set; }

        public string FACILITY_ID { get; set; }

        public string DELIVERY_PLAN_ID { get; set; }

        public string DESCRIPTION { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string SCALE_ID { get; set; }

        public string WINDOW_ID { get; set; }

        public string FACILITY_NAME { get; set; }

        public string PROD_CATALOG_ID { get; set; }

        public string STORE_NAME { get; set; }
        public string PSC_CONVER { get; set; }
    }
    /// <summary>
    /// ENABLED is text, and SEQUENCE_NUM is a non-nullable int, so a plan row that never sets it
    /// reads 0 and sorts first in ascending order.
    /// </summary>
    [Serializable]
    public class ProductDeliveryPlanModel
    {

        public string PLAN_ID { get; set; }


        public string PLAN_NAME { get; set; }

        public string WINDOW_ID { get; set; }


        public string ENABLED { get; set; }


        public string PRODUCT_STORE_ID { get; set; }


        public string UPDATE_USER { get; set; }


        public string REMARKS { get; set; }


        public string PRODUCT_ID { get; set; }


        public int SEQUENCE_NUM { get; set; }
    }


    /// <summary>
    /// The PS_MODE, PS_GROUP, CARRIER_PLAN, CARRIER_MODE, CARRIER_BILLING, STORE_STATUS_ID,
    /// BRAND_CODE and PRODUCT_STORE_TYPE_ID names recur in DeliveryCommandHeaderDtlModel and, in
    /// lower case, in ManualDeliveryModel. A field added here usually has to be added there as
    /// well.
    /// </summary>
    [Serializable]
    public class StoreDeliveryCommandModel
    {
        public string PRODUCT_STORE_ID { get; set; }

        public string STORE_NAME { get; set; }

        public string GEO_ID { get; set; }

        public string GEO_NAME { get; set; }

        public string BRAND_NAME { get; set; }

        public string SORT { get; set; }

        public string DOC_ID { get; set; }

        public string MOVEMENT_TYPE_ID { get; set; }

        public DateTime? POSTING_DATE { get; set; }

        public string CARRIER_PARTY_ID { get; set; }

        public string PS_MODE { get; set; }
        public string PRODUCT_STORE_ID_TO { get; set; }
        public string CARRIER_PLAN { get; set; }
        public string CARRIER_MODE { get; set; }
        public string CARRIER_BILLING { get; set; }

        //是否生成配送计划
         public string PS_GROUP { get; set; }

         public string STORE_STATUS_ID { get; set; }

         public string BRAND_CODE { get; set; }

         public string PRODUCT_STORE_TYPE_ID { get; set; }
    }
    /// <summary>
    /// Header of a command document. Its item lines are DeliveryCommandItemModel records with the
    /// same DOC_ID. PRINT_NUM and AMOUNT are nullable, so a missing value reads as null and not as
    /// zero.
    /// </summary>
    [Serializable]
    public class DeliveryCommandHeaderModel
    {
        public string DOC_ID { get; set; }

        public string EXT_SYSTEM_NO { get; set; }


        public string EXT_DOC_NO { get; set; }


        public DateTime? POSTING_DATE { get; set; }


        public string DOC_STATUS { get; set; }

        public string MEMO { get; set; }


        public string STATUS { get; set; }


        public int? PRINT_NUM { get; set; }


        public string BASE_ENTRY { get; set; }


        public string MOVEMENT_TYPE_ID { get; set; }


        public string USER_ID { get; set; }


        public string UPDATE_USER_ID { get; set; }


        public string PRODUCT_STORE_ID { get; set; }


        public string PRODUCT_STORE_ID_TO { get; set; }


        public decimal? AMOUNT { get; set; }


        public string ADDRESS { get; set; }


        public string TELEPHONE { get; set; }


        public string POSTCODE { get; set; }


        public string CONSIGNEE { get; set; }


        public DateTime? CREATED_STAMP { get; set; }


        public DateTime? UPDATED_STAMP { get; set; }


        public string IS_SYNC { get; set; }


        public string PROD_CATALOG_ID { get; set; }

        public string CARRIER_PARTY_ID { get; set; }
    }
    /// <summary>
    /// Extends the command header with display names and the same carrier and store-status fields
    /// as StoreDeliveryCommandModel, so one object can be filled from a header joined with store
    /// data.
    /// </summary>
    [Serializable]
    public class DeliveryCommandHeaderDtlModel : DeliveryCommandHeaderModel
    {
        public string STORE_NAME_TO { get; set; }


        public string DELIVERY_SCALE_ID { get; set; }


        public string FACILITY_NAME_FROM { get; set; }


        public string FACILITY_NAME_TO { get; set; }


        public string MOVEMENT_TYPE_NAME { get; set; }


        public string CATALOG_NAME { get; set; }
        public string PS_MODE { get; set; }
        public string PS_GROUP { get; set; }
        public string CARRIER_PLAN { get; set; }
        public string CARRIER_MODE { get; set; }
        public string CARRIER_BILLING { get; set; }
        public string GEO_NAME { get; set; }

        public string BRAND_CODE { get; set; }

        public string PRODUCT_STORE_TYPE_ID { get; set; }

        public string STORE_STATUS_ID { get; set; }
    }
    /// <summary>
    /// QUANTITY and MINOR_QUANTITY are both nullable;
    /// DeliveryCommandItemDtlModel.DELIVERY_PRODUCT_QUANTITY chooses between them. LINE_NO and
    /// BASE_LINE_NO are nullable ints, so sorting by them must put nulls somewhere explicit.
    /// </summary>
    [Serializable]
    public class DeliveryCommandItemModel
    {
        public string DOC_ID { get; set; }


        public string BASE_ENTRY { get; set; }


        public int? BASE_LINE_NO { get; set; }


        public int? LINE_NO { get; set; }


        public string MEMO { get; set; }


        public decimal? QUANTITY { get; set; }


        public string PRODUCT_ID { get; set; }


        public string FACILITY_ID { get; set; }


        public string FACILITY_ID_TO { get; set; }


        public decimal? PRICE { get; set; }


        public string MINOR_UNIT { get; set; }


        public decimal? MINOR_QUANTITY { get; set; }


        public string BATCH_ID { get; set; }


        public decimal? DELIVERY_QUANTITY { get; set; }


        public DateTime? CREATED_STAMP { get; set; }


        public DateTime? UPDATED_STAMP { get; set; }


        public int? BOX_ID { get; set; }


        public string IS_SYNC { get; set; }


        public string PRIMARY_UNIT { get; set; }


        public string PRODUCT_NAME { get; set; }
    }
    /// <summary>
    /// Adds sale and delivery prices, display units and plan fields to a command item line.
    /// </summary>
    [Serializable]
    public class DeliveryCommandItemDtlModel : DeliveryCommandItemModel
    {

        /// <summary>
        /// Declaring PRODUCT_NAME again hides the inherited property. The two are separate storage,
        /// so a value set through a DeliveryCommandItemModel reference is not seen through this
        /// type, and the reverse also holds.
        /// </summary>
        public string PRODUCT_NAME { get; set; }
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        public bool SIGN { get; set; }

        public decimal? SALE_PRICE { get; set; }

        public string SALE_UNIT { get; set; }

        public string UNIT_DESC { get; set; }

        public string P_UNIT_DESC { get; set; }

        /// <summary>
        /// Read-only, computed on each read from the quantities below. It is declared double? but
        /// never returns null. Worked values: MINOR_QUANTITY 2.5 with QUANTITY 10 gives 2.5;
        /// MINOR_QUANTITY null with QUANTITY 10 gives 10; both null gives 0.
        /// </summary>
        public double? DELIVERY_PRODUCT_QUANTITY
        {
            get
            {
                // MINOR_QUANTITY takes precedence whenever it is set, even when it is 0, so a zero
                // minor quantity returns 0 and QUANTITY is ignored.
                if (MINOR_QUANTITY != null)
                {
                    // Converting decimal to double can round values that need more significant
                    // digits than a double holds.
                    return Convert.ToDouble(MINOR_QUANTITY);
                }
                else if (QUANTITY != null)
                {
                    return Convert.ToDouble(QUANTITY);
                }
                // With neither quantity set, the result is 0 rather than null.
                return 0;
            }
        }

        public decimal? DELIVERY_PRICE { get; set; }
        public decimal? DELIVERY_PRICE_1 { get; set; }

        public int? SEQUENCE_NUM { get; set; }
        public string PS_MODE { get; set; }
        public string PS_STATUS { get; set; }
        public string PS_GROUP { get; set; }

        public string CARRIER_PLAN { get; set; }

        public string CARRIER_MODE { get; set; }

        public string CARRIER_BILLING { get; set; }

        public decimal? YH_QUANTITY { get; set; }

        public string PRODUCT_TYPE_ID { get; set; }
    }
    /// <summary>
    /// Header of a delivery document. It carries the carrier, PS_ and DATA_SOURCE fields itself, so
    /// DeliveryHeaderDtlModel inherits them. DZ_DATE is a separate nullable date next to
    /// POSTING_DATE.
    /// </summary>
    [Serializable]
    public class DeliveryHeaderModel
    {

        public string DOC_ID { get; set; }


        public string EXT_SYSTEM_NO { get; set; }


        public string EXT_DOC_NO { get; set; }


        public DateTime? POSTING_DATE { get; set; }


        public DateTime? DZ_DATE { get; set; }


        public string DOC_STATUS { get; set; }

        public string MEMO { get; set; }


        public string STATUS { get; set; }


        public int? PRINT_NUM { get; set; }


        public string BASE_ENTRY { get; set; }


        public string MOVEMENT_TYPE_ID { get; set; }


        public string USER_ID { get; set; }


        public string UPDATE_USER_ID { get; set; }


        public string PRODUCT_STORE_ID { get; set; }


        public string PRODUCT_STORE_ID_TO { get; set; }


        public string PARTY_ID { get; set; }


        public string PARTY_ID_TO { get; set; }


        public decimal? AMOUNT { get; set; }


        public decimal? FREIGHT_COST_AMOUNT { get; set; }


        public string EXPRESS_COMPANY { get; set; }


        public string EXPRESS_NO { get; set; }


        public string ADDRESS { get; set; }


        public string TELEPHONE { get; set; }


        public string POSTCODE { get; set; }


        public string CONSIGNEE { get; set; }


        public DateTime? CREATED_STAMP { get; set; }


        public DateTime? UPDATED_STAMP { get; set; }


        public string IS_SYNC { get; set; }


        public string SCALE_ID { get; set; }


        public string WINDOW_ID { get; set; }


        public string ORDER_TYPE { get; set; }


        public string MANIPULATE_STORE_ID { get; set; }


        public string CARRIER_PARTY_ID { get; set; }

        public string PS_MODE { get; set; }
        public string PS_STATUS { get; set; }
        public string PS_GROUP { get; set; }

        public string CARRIER_PLAN { get; set; }

        public string CARRIER_MODE { get; set; }

        public string CARRIER_BILLING { get; set; }

        public string DATA_SOURCE { get; set; }
        public string ATTNAME3 { get; set; }
    }

    /// <summary>
    /// Unlike the other header records it has no [Serializable] attribute. PRINT_NUM, UPDATE_DATE
    /// and APPROVE_DATE are strings here, so copying to or from DeliveryHeaderModel needs
    /// conversion.
    /// </summary>
    public class DeliveryDsthModel
    {
        public string DOC_ID { get; set; }
        public string BASE_ENTRY { get; set; }
        public string DATA_SOURCE { get; set; }
        public DateTime? DOC_DATE { get; set; }
        public DateTime? POSTING_DATE { get; set; }
        public DateTime? DZ_DATE { get; set; }
        public string DOC_STATUS { get; set; }
        public string PRINT_NUM { get; set; }
        public string FAULT_TYPE_ID { get; set; }
        public string MOVEMENT_TYPE_ID { get; set; }
        public string PRODUCT_STORE_ID { get; set; }
        public string PRODUCT_STORE_ID_TO { get; set; }
        public string MEMO { get; set; }
        public string USER_ID { get; set; }
        public string UPDATE_USER_ID { get; set; }
        public string UPDATE_DATE { get; set; }
        public string APPROVE_USER_ID { get; set; }
        public string APPROVE_DATE { get; set; }
        public string IS_SYNC { get; set; }
        public DateTime? UPDATED_STAMP { get; set; }
        public DateTime? CREATED_STAMP { get; set; }
    }
    /// <summary>
    /// Adds store and user names, a movement type name and a nullable PRODUCT_COUNT to a delivery
    /// header.
    /// </summary>
    [Serializable]
    public class DeliveryHeaderDtlModel : DeliveryHeaderModel
    {

        public string STORE_NAME { get; set; }


        public string STORE_NAME_TO { get; set; }


        public string CREATE_USER_NAME { get; set; }


        public string MOVEMENT_TYPE_NAME { get; set; }

        public string M_CATALOG { get; set; }

        public int? PRODUCT_COUNT { get; set; }
        public string MERGE { get; set; }
    }


    /// <summary>
    /// DELIVERY_QUANTITY is a string here, unlike the nullable decimal in DeliveryItemModel.
    /// SALES_PRICE is a non-nullable decimal, so it reads 0 when it is not set.
    /// </summary>
    [Serializable]
    public class DeliveryDsthItemModel
    {
        public string DOC_ID { get; set; }
        public string BASE_ENTRY { get; set; }
        public string PRODUCT_NAME { get; set; }
        public int? LINE_NO { get; set; }
        public decimal? QUANTITY { get; set; }
        public string PRODUCT_ID { get; set; }
        public string FACILITY_ID { get; set; }
        public string FACILITY_ID_TO { get; set; }
        public decimal? PRICE { get; set; }
        public string PRIMARY_UNIT { get; set; }
        public decimal? YH_QUANTITY { get; set; }
        public string MINOR_UNIT { get; set; }
        public decimal? MINOR_QUANTITY { get; set; }
        public string BATCH_ID { get; set; }
        public string DELIVERY_QUANTITY { get; set; }
        public string ATTNAME1 { get; set; }
        public string ATTNAME2 { get; set; }
        public string ATTNAME3 { get; set; }
        public string IS_SYNC { get; set; }
        public DateTime? UPDATED_STAMP { get; set; }
        public DateTime? CREATED_STAMP { get; set; }
        public string FAULT_TYPE_ID { get; set; }
        public string REASON_ID { get; set; }
        public decimal SALES_PRICE { get; set; }
    }
    /// <summary>
    /// Item line of a delivery document. Its BOX_ID and BASE_BOX_ID have the same names and types
    /// as the fields in DeliveryBoxModel. The quantity, price and weight fields are all nullable.
    /// </summary>
    [Serializable]
    public class DeliveryItemModel
    {
        public string DOC_ID { get; set; }


        public string BASE_ENTRY { get; set; }


        public int? BASE_LINE_NO { get; set; }


        public int? LINE_NO { get; set; }


        public string MEMO { get; set; }


        public decimal? QUANTITY { get; set; }


        public string PRODUCT_ID { get; set; }


        public string FACILITY_ID { get; set; }


        public string FACILITY_ID_TO { get; set; }


        public decimal? PRICE { get; set; }


        public decimal? MINOR_QUANTITY { get; set; }


        public decimal? DELIVERY_QUANTITY { get; set; }


        public string BATCH_ID { get; set; }


        public decimal? RETURN_QUANTITY { get; set; }


        public string RETURN_STATUS_ID { get; set; }


        public DateTime? CREATED_STAMP { get; set; }


        public DateTime? UPDATED_STAMP { get; set; }


        public int? BOX_ID { get; set; }


        public string IS_SYNC { get; set; }


        public string PRIMARY_UNIT { get; set; }


        public string MINOR_UNIT { get; set; }


        public int? BASE_BOX_ID { get; set; }
        public decimal? WEIGHT { get; set; }
        public decimal? PRICE1 { get; set; }
        public string FAULT_TYPE_ID { get; set; }
        public string PS_STATUS { get; set; }
        public decimal? YH_QUANTITY { get; set; }
        public string PRODUCT_NAME { get; set; }
    }
    /// <summary>
    /// Adds reason, category, price and display fields to a delivery line, plus a computed AMOUNT.
    /// </summary>
    [Serializable]
    public class DeliveryItemDtlModel : DeliveryItemModel
    {
        /// <summary>
        /// Hides the PRODUCT_NAME declared in DeliveryItemModel, so each type reads its own
        /// separate value.
        /// </summary>
        public string PRODUCT_NAME { get; set; }
        /// <summary>
        /// Read-only, computed on each read and never null. Worked values: QUANTITY 3 with PRICE
        /// 4.50 gives 13.50; QUANTITY 3 with PRICE null gives 0.
        /// </summary>
        public decimal? AMOUNT
        {
            get
            {
                // GetValueOrDefault turns a missing QUANTITY or PRICE into 0, so the product is 0
                // instead of null.
                return this.QUANTITY.GetValueOrDefault() * this.PRICE.GetValueOrDefault();
            }
        }

        public string UNIT_DESC { get; set; }
        public string FAULT_TYPE_MEMO { get; set; }
        public string REASON_ID { get; set; }
        public string REASON_STR { get; set; }
        public string REASON_MERGE { get; set; }
        public string ATTNAME1 { get; set; }
        public string ATTNAME2 { get; set; }
        public string CATEGORY_NAME { get; set; }
        public string PRODUCT_STORE_ID_TO { get; set; }
        /// <summary>
        /// SALE_PRICE and SALES_PRICE are separate non-nullable fields that default to 0. AMOUNT
        /// uses neither; it multiplies by PRICE.
        /// </summary>
        public decimal SALE_PRICE { get; set; }
        public decimal SALES_PRICE { get; set; }
        public string MERGE { get; set; }
        public string MERGE1 { get; set; }
        public string PHOTO_LINK { get; set; }
    }
    /// <summary>
    /// One box of a delivery document, identified by DOC_ID and BOX_ID. WEIGHT and BOX_WEIGHT are
    /// both nullable, so any sum over them must treat null explicitly.
    /// </summary>
    [Serializable]
    public class DeliveryBoxModel
    {

        public string DOC_ID { get; set; }


        public int? BOX_ID { get; set; }


        public string CARRY_BOX { get; set; }


        public decimal? WEIGHT { get; set; }


        public decimal? BOX_WEIGHT { get; set; }


        public string BASE_ENTRY { get; set; }


        public string IS_SYNC { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public int? BASE_BOX_ID { get; set; }
        public DateTime? CREATED_STAMP { get; set; }
        public DateTime? UPDATED_STAMP { get; set; }
    }

    /// <summary>
    /// Bundles the records for one delivery: items, boxes, command lines and header, movement type
    /// and store, plus carrier and plan settings. The list properties are not initialised and stay
    /// null until assigned, so callers must check before enumerating.
    /// </summary>
    [Serializable]
    public class ManualDeliveryModel
    {
        public List<DeliveryItemDtlModel> items { get; set; }

        public MovementTypeModel facility { get; set; }

        public PosCommons.Model.ProductStore.ProductStoreModel store { get; set; }

        public List<DeliveryBoxModel> box { get; set; }

        public List<DeliveryCommandItemDtlModel> commandItems { get; set; }

        public DeliveryCommandHeaderDtlModel commandHeader { get; set; }

        /// <summary>
        /// This is a bool here, while DeliveryTbl stores the same setting as an int.
        /// </summary>
        public bool IS_CARRY_BOX { get; set; }

        public decimal? tareWeight { get; set; }

        public DateTime? posting_date { get; set; }

        public string ps_code { get; set; }

        public string ps_mode { get; set; }

        public string ps_group { get; set; }

        public string carrier_mode { get; set; }

        public string carrier_plan { get; set; }

        public string carrier_billing { get; set; }

        public string storeStatusId { get; set; }

        public string productStoreTypeId { get; set; }

        //品牌编码
        public string brandCode { get; set; }
    }

    /// <summary>
    /// String-typed counterpart of ManualDeliveryModel: each object member becomes a string, and
    /// IS_CARRY_BOX becomes an int. ps_code, storeStatusId, productStoreTypeId and brandCode have
    /// no field here, so they are lost in a conversion through this class.
    /// </summary>
    [Serializable]
    public class DeliveryTbl
    {
        public string items { get; set; }//DeliveryItemDtlModel[]

        public string facility { get; set; }//facilityModel

        public string store { get; set; }//ProductStoreModel

        public string box { get; set; } //List<int>

        public string commandItems { get; set; }//List<DeliveryCommandItemDtlModel>

        public string commandHeader { get; set; }//DeliveryCommandHeaderDtlModel

        /// <summary>
        /// An int here, while ManualDeliveryModel uses a bool; code that converts between the two
        /// must map the values.
        /// </summary>
        public int IS_CARRY_BOX { get; set; }

        public decimal? tareWeight { get; set; }

        public DateTime? posting_date { get; set; }
        public string ps_mode { get; set; }
        public string ps_group { get; set; }
        public string carrier_mode { get; set; }
        public string carrier_plan { get; set; }
        public string carrier_billing { get; set; }
    }

    /// <summary>
    /// Bundles delivery items and boxes with a list of per-store command records and command item
    /// lines, for one pass over several stores.
    /// </summary>
    [Serializable]
    public class AotuDeliveryModel
    {
        public List<DeliveryItemDtlModel> items { get; set; }

        public List<StoreDeliveryCommandModel> storeCommList { get; set; }

        public List<DeliveryBoxModel> box { get; set; }

        public List<DeliveryCommandItemDtlModel> deliveryCommItems { get; set; }

        /// <summary>
        /// Holds a single command line next to the full deliveryCommItems list; it stays null until
        /// assigned.
        /// </summary>
        public DeliveryCommandItemDtlModel currentDeliveryItem { get; set; }

        public decimal? tareWeight { get; set; }

    }

    /// <summary>
    /// Wraps just a list of delivery item lines; the list is null until assigned.
    /// </summary>
    [Serializable]
    public class DeliveryMDBSModel
    {
        public List<DeliveryItemDtlModel> items { get; set; }
    }

    /// <summary>
    /// Holds source and target sides in matching pairs: facility id, name and type, and movement
    /// type id, each with a _TO variant.
    /// </summary>
    [Serializable]
    public class MovementTypeModel
    {
        public string FACILITY_NAME { get; set; }

        public string FACILITY_ID { get; set; }

        public string FACILITY_TYPE_ID { get; set; }

        public string MOVEMENT_TYPE_ID { get; set; }

        public string MOVEMENT_TYPE_NAME { get; set; }

        public string FACILITY_ID_TO { get; set; }

        public string FACILITY_NAME_TO { get; set; }

        public string FACILITY_TYPE_ID_TO { get; set; }

        public string MOVEMENT_TYPE_ID_TO { get; set; }
    }

    /// <summary>
    /// CATEGORY_SEQUENCE is nullable, so ordering by it must place nulls explicitly.
    /// </summary>
    public class ProductCategoryModel
    {
        public string PRODUCT_CATEGORY_ID { get; set; }
        public string CATEGORY_TYPE { get; set; }
        public string CATEGORY_NAME { get; set; }
        public int? CATEGORY_SEQUENCE { get; set; }
    }

    /// <summary>
    /// Uses camelCase names, unlike the upper-case records above. sequence is a non-nullable int
    /// that defaults to 0.
    /// </summary>
    public class FaultTypeModelConfig
    {
        public string faultTypeId { get; set; }
        public string memo { get; set; }
        public string type { get; set; }
        public int sequence { get; set; }
    }

    /// <summary>
    /// replenishmentDate and saleDate are nullable ints, and maxAmount is a nullable decimal. The
    /// is* flags are strings, so checks on them must compare exact text. catalogNameStr and
    /// prodCatalogIdStr sit beside catalogName and prodCatalogId as separate text values.
    /// </summary>
    public class ReturnTypeModelConfig
    {
        public string catalogName { get; set; }

        public string parentCatalogId { get; set; }

        public string prodCatalogId { get; set; }

        public string partyIdFrom { get; set; }

        public string partyIdTo { get; set; }

        public string prodCatalogRuleId { get; set; }

        public int? replenishmentDate { get; set; }

        public int? saleDate { get; set; }

        public decimal? maxAmount { get; set; }

        public string isSale { get; set; }

        public string isPurchaseDemand { get; set; }

        public string isOnPassage { get; set; }

        public string isReplement { get; set; }

        public int sequence {get;set;}

        public string storeName { get; set; }

        public string catalogNameStr { get; set; }

        public string prodCatalogIdStr { get; set; }
    }

    /// <summary>
    /// WEIGHT is nullable, so a row without a weight reads null and not 0; ENABLED is text.
    /// </summary>
    public class TareWeightModel
    {
        public string PRODUCT_STORE_ID { get; set; }

        public decimal? WEIGHT { get; set; }

        public string ENABLED { get; set; }

        public string ORDER_TYPE { get; set; }
    }

    /// <summary>
    /// Holds both DELIVERY_PRICE and DELIVERY_PRICE_1, matching the two delivery prices on
    /// DeliveryCommandItemDtlModel, along with the nullable ordering fields PRODUCT_SEQUENCE and
    /// SEQNUM.
    /// </summary>
    public class ProductModel
    {
        public string PRODUCT_ID { get; set; }
        public string PRODUCT_NAME { get; set; }
        public String PRODUCT_BARCODE { get; set; }
        public decimal? SALE_PRICE { get; set; }
        public String PRIMARY_UNIT { get; set; }
        public String MINOR_UNIT { get; set; }
        public String PRODUCT_TYPE_ID { get; set; }
        public decimal? DELIVERY_PRICE { get; set; }
        public decimal? DELIVERY_PRICE_1 { get; set; }
        public int? PRODUCT_SEQUENCE { get; set; }
        public string UNIT_MEMO { get; set; }
        public string CATEGORY_NAME { get; set; }
        public int? SEQNUM { get; set; }
        /// <summary>
        /// 编码规则
        /// </summary>
        public string MALING_WAY { get; set; }
        /// <summary>
        /// 编码位数
        /// </summary>
        public int? MALING_DIGITS { get; set; }
    }




    /// <summary>
    /// ONHAND and PROMISE are nullable decimals, so a missing stock figure reads null and must not
    /// be treated as 0 without checking.
    /// </summary>
    public class TransferModel
    {
        public string INVENTORY_TRANSFER_ID { get; set; }
        public string UPDATE_USER_ID { get; set; }
        public string BASE_ENTRY { get; set; }
        public decimal? ONHAND { get; set; }
        public decimal? PROMISE { get; set; }
        public string PRODUCT_STORE_ID { get; set; }
        public string INVENTORY_TRANSFER_TYPE_ID { get; set; }
        public string MOVEMENT_TYPE_ID { get; set; }
        public string CORPORATION_ID { get; set; }
        public string FACILITY_ID { get; set; }
        public string PRODUCT_ID { get; set; }
        public string BATCH_ID { get; set; }
        public DateTime? CREATED_STAMP { get; set; }
        public DateTime? UPDATED_STAMP { get; set; }
        public string IS_SYNC { get; set; }
    }
}
