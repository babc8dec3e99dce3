namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Plain delivery address holder; every field is a string and may be null when not filled.
    /// </summary>
    public class Address
    {
        /// <summary>
        /// 地址编号
        /// </summary>
        public string contactMechId { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public string toName { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string phoneMobile { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        public string province { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string city { get; set; }

        /// <summary>
        /// 区县
        /// </summary>
        public string county { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string address { get; set; }








    }
}
