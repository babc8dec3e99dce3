/*
 * Reservation order header with pickup contact, pickup code, and planned and actual pickup dates.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class ReserveOrderHeaderModel
    {
        public string DOC_ID { get; set; }
        public string YD_TYPE { get; set; }
        public string STORE_ID { get; set; }
        public DateTime? POSTING_DATE { get; set; }
        public DateTime? DOC_DATE { get; set; }
        public string PICKUP_NAME { get; set; }
        public string PICKUP_PHONE { get; set; }
        public string PICKUP_CODE { get; set; }
        public DateTime? PLAN_PICKUP_DATE { get; set; }
        public DateTime? PICKUP_DATE { get; set; }
        /// <summary>
        /// The statuses and the sync flag are int? here, unlike the string status fields of other
        /// headers, so null means unset rather than a coded value.
        /// </summary>
        public int? DOC_STATUS { get; set; }
        public int? STATUS { get; set; }
        public int? IS_SYNC { get; set; }
    }
}
