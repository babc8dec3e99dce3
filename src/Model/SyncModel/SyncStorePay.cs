/*
 * Holds one row linking a store to a payment method type and a payment service type, all as
 * strings. The timestamps read as DateTime.MinValue until set.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// PRODUCT_STORE_PAYMMENT_SETTING
    /// </summary>
    public class SyncStorePay
    {
        public string PRODUCT_STORE_ID
        {
            get;
            set;
        }

        public string PAYMENT_METHOD_TYPE_ID
        {
            get;
            set;
        }

        public string PAYMENT_SERVICE_TYPE_ENUM_ID
        {
            get;
            set;
        }

        public DateTime CREATED_STAMP
        {
            get;
            set;
        }

        public DateTime UPDATED_STAMP
        {
            get;
            set;
        }
    }
}
