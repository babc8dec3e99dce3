/*
 * Pairs a product id and description with a non-nullable decimal quantity.
 */
#region

using System;

#endregion

namespace PosCommons.Model.CallGoodsModel
{
    public class ReplenishmentUnit
    {
        public String productId { set; get; }

        public String description { set; get; }

        public decimal quantity { get; set; }
    }
}
