/*
 * Serializable sweepstakes definition with name, amount, frequency, active date range, and creator
 * and updater names and stamps.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    [Serializable]
    public class SweepstakesDocModel
    {
        public string sweepstakesId { get; set; }
        public string sweepstakesName { get; set; }
        public decimal? amount { get; set; }
        /// <summary>
        /// frequency is a non-nullable int, so it reads as 0 when unset, while amount and every
        /// date stay null.
        /// </summary>
        public int frequency { get; set; }
        public DateTime? startDate { get; set; }
        public DateTime? endDate { get; set; }
        public string createdUser { get; set; }
        public string createdUserName { get; set; }
        public string updatedUser { get; set; }
        public string updatedUserName { get; set; }
        public DateTime? lastUpdatedStamp { get; set; }
        public DateTime? lastUpdatedTxStamp { get; set; }
        public DateTime? createdStamp { get; set; }
        public DateTime? createdTxStamp { get; set; }
    }
}
