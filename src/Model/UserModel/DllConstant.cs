/*
 * Record of one constant, keyed by store, DLL name and constant name, with value, display text,
 * remark and DateTime creation and update stamps.
 */
using System;

namespace PosCommons.Model.UserModel
{
    public class DllConstant
    {
        public string STORE_ID { get; set; }//门店ID
        public string DLL_NAME { get; set; }//dll名
        public string CONSTANT_NAME { get; set; }//常量名
        public string CONSTANT_VALUE { get; set; }//常量值
        public string CONSTANT_TEXT { get; set; }//常量文本
        /// <summary>
        /// Non-nullable, so an unset stamp reads as DateTime.MinValue.
        /// </summary>
        public DateTime CREATED_STAMP { get; set; }//创建时间
        public DateTime UPDATED_STAMP { get; set; }//更新时间
        public string REMARK { get; set; }//备注
    }
}
