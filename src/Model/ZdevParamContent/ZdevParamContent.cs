using System;
namespace PosCommons.Model.ZdevParamContent
{
    /// <summary>
    /// One row of a grouped parameter dictionary: FL_CODE names the group and FX_CODE names an
    /// entry within that group.
    /// </summary>
    public class ZdevParamContent
    {
        /// <summary>
        /// 分组编码
        /// </summary>
        public String FL_CODE { get; set; }

        /// <summary>
        /// 分类编码
        /// </summary>
        public String FX_CODE { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public String FX_NAME { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String FL_REMARK { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public DateTime? CREATED_STAMP { get; set; }
    }
}
