/*
 * Serializable delivery line records with nullable line numbers, quantities, price and stamps. The
 * detail subclass adds a product name and a computed line amount.
 */
using System;
using System.Collections.Generic;

namespace PosCommons.Model.ProductModel
{
    [Serializable]
    public class DeliveryItemModel
    {
        public string DOC_ID { get; set; }
        public string BASE_ENTRY { get; set; }
        public int? BASE_LINE_NO { get; set; }
        public int? LINE_NO { get; set; }
        public decimal? QUANTITY { get; set; }
        public string PRODUCT_ID { get; set; }
        public decimal? PRICE { get; set; }
        public decimal? MINOR_QUANTITY { get; set; }
        public decimal? RETURN_QUANTITY { get; set; }
        public string RETURN_STATUS_ID { get; set; }
        public DateTime? CREATED_STAMP { get; set; }
        public DateTime? UPDATED_STAMP { get; set; }
        public string PRIMARY_UNIT { get; set; }
        public string MINOR_UNIT { get; set; }
    }

    [Serializable]
    public class DeliveryItemDtlModel : DeliveryItemModel
    {
        public string PRODUCT_NAME { get; set; }
        /// <summary>
        /// Computed on each read and never stored. A null QUANTITY or PRICE counts as zero, so 2.5
        /// × 4 gives 10 and 2.5 × null gives 0.
        /// </summary>
        public decimal? AMOUNT => QUANTITY.GetValueOrDefault()* PRICE.GetValueOrDefault();
    }
}
