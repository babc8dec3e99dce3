namespace PosCommons.Model.Party
{
    /// <summary>
    /// 查询一卡通信息返回模型
    /// </summary>
    public class PartyResponseModel
    {
        /// <summary>
        /// 返回状态
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 一卡通信息
        /// </summary>
        public PartyInfo integral { get; set; }
        /// <summary>
        /// 返回消息
        /// </summary>
        public string message { get; set; }
    }

    /// <summary>
    /// 一卡通信息
    /// </summary>
    public class PartyInfo
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string partyId { get; set; }
        /// <summary>
        /// 等级ID
        /// </summary>
        public string levelId { get; set; }
        /// <summary>
        /// 名字
        /// </summary>
        public string partyName { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public string totalIntegral { get; set; }
    }

    /// <summary>
    /// 查询一卡通信息输入模型
    /// </summary>
    public class PartyInfoParams
    {
        /// <summary>
        /// 微信唯一标识
        /// </summary>
        public string openId { get; set; }
        /// <summary>
        /// 电话号码
        /// </summary>
        public string phoneNumber { get; set; }
        /// <summary>
        /// 储值卡号
        /// </summary>
        public string valueCardId { get; set; }
    }
}
