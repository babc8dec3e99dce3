/*
 * Serializable property bags for a delivery document header. DeliveryHeaderModel holds ids and
 * statuses, paired source and target store and party ids, a nullable amount and nullable
 * timestamps. DeliveryHeaderDtlModel only adds a store name. Neither class has behavior.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    [Serializable]
    public class DeliveryHeaderModel
    {
        public string DOC_ID { get; set; }
        public string DOC_STATUS { get; set; }
        public string STATUS { get; set; }
        public string BASE_ENTRY { get; set; }
        public string MOVEMENT_TYPE_ID { get; set; }
        public string USER_ID { get; set; }
        public string UPDATE_USER_ID { get; set; }
        public string PRODUCT_STORE_ID { get; set; }
        public string PRODUCT_STORE_ID_TO { get; set; }
        public string PARTY_ID { get; set; }
        public string PARTY_ID_TO { get; set; }
        public decimal? AMOUNT { get; set; }
        public DateTime? CREATED_STAMP { get; set; }
        public DateTime? UPDATED_STAMP { get; set; }
        public string SCALE_ID { get; set; }//称重厂商
    }

    /// <summary>
    /// Inherits every header field, so a detail row can be passed wherever a DeliveryHeaderModel is
    /// expected.
    /// </summary>
    [Serializable]
    public class DeliveryHeaderDtlModel : DeliveryHeaderModel
    {
        public string STORE_NAME { get; set; }
    }
}
