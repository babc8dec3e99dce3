using System;

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// Row of a participation list. Row_Index is a display sequence, not a key.
    /// </summary>
    [Serializable]
    public class sweepstakesExRecordModelDto
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Row_Index { get; set; }

        /// <summary>
        /// 参与编号
        /// </summary>
        public string DOC_ID { get; set; }

        /// <summary>
        /// 参与门店
        /// </summary>
        public string PRODUCT_STORE_ID { get; set; }

        /// <summary>
        /// 参与日期
        /// </summary>
        public DateTime? EX_STAMP { get; set; }
    }
}
