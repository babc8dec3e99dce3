/*
 * Holds one weighed stocktaking line as strings. The exception is createDate, a non-nullable
 * DateTime that reads as DateTime.MinValue until something sets it.
 */
using System;

namespace PosCommons.Model.StocktakingModel
{
    public class StocktakingGetWeight
    {
        public string serialNumber { get; set; }

        public string productId { get; set; }

        public string productName { get; set; }

        public string piecemeal { get; set; }

        public string unit { get; set; }

        public string price { get; set; }

        public string money { get; set; }

        public string stocktakingStatus { get; set; }

        public DateTime createDate { get; set; }
    }
}
