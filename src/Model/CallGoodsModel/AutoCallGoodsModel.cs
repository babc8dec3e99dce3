/*
 * Serializable wrapper that carries a list of replenishment item details.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace PosCommons.Model.CallGoodsModel
{
    [Serializable]
    public class AutoCallGoodsModel
    {
        public List<ReplenishmentItemDetail> items { get; set; }
    }
}
