using System;

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// Participation record, the same shape as sweepstakesExRecordModelDto without Row_Index and
    /// without Serializable.
    /// </summary>
    public class sweepstakesExRecordModel
    {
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
