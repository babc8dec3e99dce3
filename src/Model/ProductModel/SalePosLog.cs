/*
 * One POS operation log entry: store, serial and POS number, user, operation type and text, a
 * decimal total, remark, UDP text fields, a sync flag and dates.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class SalePosLog
    {
        public string STORE_ID { get; set; }
        public string SERIALNO { get; set; }
        public DateTime OPERAT_DATE { get; set; }
        public DateTime POSTING_DATE { get; set; }
        public string POS_NO { get; set; }
        public string USER_ID { get; set; }
        public string OPERAT_TYPE { get; set; }
        /// <summary>
        /// Non-nullable decimal, so an operation logged without a total records 0.
        /// </summary>
        public decimal OPERAT_TOTAL { get; set; }
        public string OPERAT { get; set; }
        public string REMARK { get; set; }
        public string IS_SYNC { get; set; }
        public string UDP1 { get; set; }
        public string UDP2 { get; set; }
        public string UDP3 { get; set; }
        public string UDP4 { get; set; }
        public DateTime CREATED_STAMP { get; set; }
    }
}
