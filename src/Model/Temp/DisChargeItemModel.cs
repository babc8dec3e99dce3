/*
 * Holds one item row under a header: a material code and name with nullable expected and actual
 * quantities, marked serializable so it can travel inside DisChargeHeaderModel.itemModel.
 */
using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 教单明细
    /// </summary>
  [Serializable]
    public class DisChargeItemModel
    {
        //教单编号
        public string DISCHARGE_ID { get; set; }
        //不需要配置的物料编号
        public string METAIL_CODE { get; set; }
        //不需要配置的物料名称
        public string METAIL_NAME { get; set; }
        //应教物料数量
        public decimal? SHOULD_NUM { get; set; }
        //实际教出数量
        public decimal? REAL_NUM { get; set; }
        //创建时间
        public DateTime? CREATED_STAMP { get; set; }

        public string IS_SYNC { get; set; }
    }
}
