/*
 * Product record for goods calls: a nullable decimal sale price plus string identifier, barcode,
 * name, sale unit, type and mnemonic code.
 */
#region

using System;

#endregion

namespace PosCommons.Model.CallGoodsModel
{
    public class CallGoodsProduct
    {
        public Decimal? salePrice { get; set; }

        public String productId { get; set; }

        public String productBarcode { get; set; }

        public String productName { get; set; }

        public String saleUnit { get; set; }

        public String productTypeId { get; set; }

        public String mnemonicCode { get; set; }
    }
}
