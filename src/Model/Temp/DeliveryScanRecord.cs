/*
 * Holds one scanned product on a delivery document as plain auto-properties named in upper-case
 * column style. Identity, store, facility, barcode and product fields sit beside weight,
 * production date, shelf-life and inventory-status data, audit stamps and a sync flag. No member
 * computes anything, so any link between a value and its string twin is kept by whatever code
 * fills the record.
 */
using System;

namespace PosCommons.Model.Temp
{
    public class DeliveryScanRecord
    {
        public string DOC_ID
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime is non-nullable, so an unset posting date reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime POSTING_DATE
        {
            get;
            set;
        }

        public string PRODUCT_STORE_ID
        {
            get;
            set;
        }

        public string FACILITY_ID
        {
            get;
            set;
        }

        /// <summary>
        /// BARCODE and BARCODEWIN are separate strings; nothing here derives one from the other.
        /// </summary>
        public string BARCODE
        {
            get;
            set;
        }

        public string BARCODEWIN
        {
            get;
            set;
        }

        public string PRODUCT_ID
        {
            get;
            set;
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string PRODUCT_NAME
        {
            get;
            set;
        }

        /// <summary>
        /// 重量
        /// </summary>
        public decimal BAG_WEIGHT
        {
            get;
            set;
        }

        /// <summary>
        /// 制作日期
        /// </summary>
        public DateTime PRODUCT_DATE
        {
            get;
            set;
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CREATED_TIME
        {
            get;
            set;
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UPDATED_TIME
        {
            get;
            set;
        }

        /// <summary>
        /// 创建用户
        /// </summary>
        public string CREATED_USER
        {
            get;
            set;
        }

        /// <summary>
        /// 修改用户
        /// </summary>
        public string UPDATED_USER
        {
            get;
            set;
        }

        /// <summary>
        /// 是否需要同步
        /// </summary>
        public string IS_SYNC
        {
            get;
            set;
        }

        public string DATA_SOURCE
        {
            get;
            set;
        }
        /// <summary>
        /// 商品库存状态
        /// </summary>
        public string INVENTORY_STATUS
        {
            get;
            set;
        }

        /// <summary>
        /// 保质期天数
        /// </summary>
        public int TEMPORARY_DAYS
        {
            get;
            set;
        }

        /// <summary>
        /// Text kept beside INVENTORY_STATUS; the two are set independently and nothing here keeps
        /// them in step.
        /// </summary>
        public string INVENTORYSTR
        {
            get;
            set;
        }

        /// <summary>
        /// Text companion to TEMPORARY_DAYS with no conversion between them, so changing one leaves
        /// the other as it was.
        /// </summary>
        public string TEMPORARY_DAYS_STR
        {
            get;
            set;
        }

        /// <summary>
        /// STR_DAYS and STR_NUM are ints that read 0 until assigned.
        /// </summary>
        public int STR_DAYS
        {
            get;
            set;
        }

        public int STR_NUM
        {
            get;
            set;
        }

        public string QUALITY_TYPE
        {
            get;
            set;
        }

        public string PRESCRIPTION
        {
            get;
            set;
        }

        public string CORNET
        {
            get;
            set;
        }

        public string MEMO
        {
            get;
            set;
        }

        /// <summary>
        /// Decimal kept apart from BAG_WEIGHT; an unset quantity reads as 0.
        /// </summary>
        public decimal QUANTITY
        {
            get;
            set;
        }

    }
}
