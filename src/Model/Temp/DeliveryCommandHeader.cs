using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 配送指示单头表
    /// </summary>
    public class DeliveryCommandHeader
    {
        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime postingDate { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createdStamp { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime updatedStamp { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public decimal printNum { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal amount { get; set; }

        /// <summary>
        /// 配送指示单编号
        /// </summary>
        public string docId { get; set; }

        /// <summary>
        /// 外部系统编号
        /// </summary>
        public string extSystemNo { get; set; }

        /// <summary>
        /// 外部单据号
        /// </summary>
        public string extDocNo { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string dOCSTATUS { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string telephone { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        public string postcode { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string consignee { get; set; }

        /// <summary>
        /// 是否同步
        /// </summary>
        public string isSync { get; set; }

        /// <summary>
        /// 基础单据类型
        /// </summary>
        public string baseEntry { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string movementTypeId { get; set; }

        /// <summary>
        /// 创建用户
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// 更新用户
        /// </summary>
        public string updateUserId { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string productStoreId { get; set; }

        /// <summary>
        /// 送达门店
        /// </summary>
        public string productStoreIdTo { get; set; }
    }
}
