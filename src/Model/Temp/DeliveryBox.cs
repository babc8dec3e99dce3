/*
 * Records one box on a delivery document, keeping weight and boxWeight as separate decimals
 * alongside carry-box, base-entry, sync and supplier strings.
 */
namespace PosCommons.Model.Temp
{
    public class DeliveryBox
    {
        public string docId { get; set; }

        public string boxId { get; set; }

        /// <summary>
        /// Both weights read 0 until set.
        /// </summary>
        public decimal weight { get; set; }

        public decimal boxWeight { get; set; }

        public string carryBox { get; set; }

        public string baseEntry { get; set; }

        /// <summary>
        /// 是否同步
        /// </summary>
        public string isSync { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string productStoreId { get; set; }
    }
}
