using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 配送单头表
    /// </summary>
    public class DeliveryHeader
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
        /// 商品配送费
        /// </summary>
        public decimal freightCostAmount { get; set; }

        /// <summary>
        /// 配送单编号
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
        public string docStatus { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 邮政编码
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
        /// 来源方
        /// </summary>
        public string partyId { get; set; }

        /// <summary>
        /// 目的方
        /// </summary>
        public string partyIdTo { get; set; }

        /// <summary>
        /// 快递公司
        /// </summary>
        public string expressCompany { get; set; }

        /// <summary>
        /// 快递单号
        /// </summary>
        public string expressNo { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 固定电话
        /// </summary>
        public string telephone { get; set; }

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
        /// 本方(供应商)
        /// </summary>
        public string productStoreId { get; set; }

        /// <summary>
        /// 对方(送达门店 配送中心)
        /// </summary>
        public string productStoreIdTo { get; set; }
    }
}
