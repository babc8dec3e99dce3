/*
 * Serializable record of one sweepstakes award and its exchange. It holds the award item, time,
 * store and status, and the exchange deadline, time, store and customer, with nullable stamps.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    [Serializable]
    public class sweepstakesAwardsRecordModel
    {
        public string DOC_ID { get; set; }
        public string ITEM_ID { get; set; }
        public DateTime? AWARDS_TIME { get; set; }
        public DateTime? EXCHANGE_TIME { get; set; }
        public DateTime? AWARDS_DATE { get; set; }
        public string AWARDS_STORE_ID { get; set; }
        public string AWARDS_STATUS { get; set; }
        /// <summary>
        /// Every date here is nullable, so an award not yet exchanged can leave EXCHANGE_DEADLINE,
        /// EXCHANGE_TIME and EXCHANGE_DATE null.
        /// </summary>
        public DateTime? EXCHANGE_DEADLINE { get; set; }
        public DateTime? EXCHANGE_DATE { get; set; }
        public string EXCHANGE_STORE_ID { get; set; }
        public string EXCHANGE_CUSTOMERS { get; set; }
        public string OPERATION_ID { get; set; }
        public string AWARDS_NAME { get; set; }
        public DateTime? LAST_UPDATED_STAMP { get; set; }
        public DateTime? LAST_UPDATED_TX_STAMP { get; set; }
        public DateTime? CREATED_STAMP { get; set; }
        public DateTime? CREATED_TX_STAMP { get; set; }
    }
}
