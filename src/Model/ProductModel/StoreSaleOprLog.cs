/*
 * Log row for a store sale operation on a product, with begin, weigh and operation times, an order
 * id and a capture id.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class StoreSaleOprLog
    {
        public string STORE_ID { get; set; }
        public string OPR_ID { get; set; }
        public string PRODUCT_ID { get; set; }
        public DateTime POSTING_DATE { get; set; }
        public string PRODUCT_NAME { get; set; }
        public DateTime BEGIN_TIME { get; set; }
        public DateTime WEIGH_TIME { get; set; }
        /// <summary>
        /// UNIT_PRICE and QUANTITY are strings, so they must be parsed before any arithmetic.
        /// </summary>
        public string UNIT_PRICE { get; set; }
        public string QUANTITY { get; set; }
        /// <summary>
        /// OPR_TYPE is an int code, unlike the string type fields of the other logs.
        /// </summary>
        public int OPR_TYPE { get; set; }
        public DateTime OPR_TIME { get; set; }
        public string IS_SYNC { get; set; }
        public string ORDER_ID { get; set; }
        public DateTime CREATED_STAMP { get; set; }
        public string CAPTURE_ID { get; set; }
    }
}
