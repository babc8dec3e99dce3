namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Standard condiment amount per product, tag and flavor. USER_QUANTITY and USER_UNIT hold what
    /// the user entered, beside the standard BZ_QUANTITY.
    /// </summary>
    public class ZYCondimentStandard
    {
        /// <summary>
        /// Plain text identifier, kept as it stands.
        /// </summary>
        public string GEO_ID { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string PRODUCT_ID { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string PRODUCT_NAME { get; set; }
        /// <summary>
        /// 维度
        /// </summary>
        public string XSC_TAG { get; set; }
        /// <summary>
        /// 口味
        /// </summary>
        public string FLAVOR { get; set; }
        /// <summary>
        /// 辅料编号
        /// </summary>
        public string CONDIMENT_ID { get; set; }
        /// <summary>
        /// 辅料名称
        /// </summary>
        public string CONDIMENT_NAME { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string UNIT { get; set; }
        /// <summary>
        /// 标准数量
        /// </summary>
        public decimal BZ_QUANTITY { get; set; }
        /// <summary>
        /// 用户输入数量
        /// </summary>
        public decimal USER_QUANTITY { get; set; }
        /// <summary>
        /// 用户单位
        /// </summary>
        public string USER_UNIT { get; set; }
        /// <summary>
        /// 标签顺序
        /// </summary>
        public int USER_ORDER { get; set; }



    }
}
