/*
 * Serializable record for one delivery box, with a document id, a nullable box number, two
 * nullable decimal weights, and string sync and store fields. It has no behavior.
 */
using System;

namespace PosCommons.Model.ProductModel
{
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
        public string BASE_BOX_ID { get; set; }
    }
}
