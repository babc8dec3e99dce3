using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// One operation log entry; oprTypeId refers to an OprType row.
    /// </summary>
    public class OprLog
    {
        public DateTime createdStamp { get; set; }

        public DateTime updatedStamp { get; set; }

        /// <summary>
        /// 日志编号
        /// </summary>
        public string oprLogId { get; set; }

        /// <summary>
        /// 操作类型编号
        /// </summary>
        public string oprTypeId { get; set; }

        /// <summary>
        /// 当事人编号
        /// </summary>
        public string partyId { get; set; }

        /// <summary>
        /// 操作详情
        /// </summary>
        public string oprDetail { get; set; }
    }
}
