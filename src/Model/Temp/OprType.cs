namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Lookup row that gives a name to each operation type.
    /// </summary>
    public class OprType
    {
        /// <summary>
        /// 操作类型编号
        /// </summary>
        public string oprTypeId { get; set; }

        /// <summary>
        /// 操作类型名称
        /// </summary>
        public string oprTypeName { get; set; }
    }
}
