namespace PosCommons.Model.PreOrder
{
    /// <summary>
    /// This holds the pickup contact for a pre-order.
    /// </summary>
    public class PreOrder
    {
        /// <summary>
        /// 电话
        /// </summary>
        public string Tel{get;set;}
        /// <summary>
        /// 取货人
        /// </summary>
        public string TakePerson{get;set;}
    }
}
