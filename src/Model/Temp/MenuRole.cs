/*
 * Pairs a menu id with a role type and a visibility flag, plus creation and update stamps.
 */
using System;

namespace PosCommons.Model.Temp
{
    public class MenuRole
    {
        /// <summary>
        /// 菜单编号
        /// </summary>
        public string menuId { get; set; }

        /// <summary>
        /// 角色类型编码
        /// </summary>
        public string roleTypeId { get; set; }

        /// <summary>
        /// 是否可见
        /// </summary>
        public string isVisble { get; set; }

        /// <summary>
        /// Non-nullable, so unset stamps read as DateTime.MinValue.
        /// </summary>
        public DateTime createdStamp { get; set; }

        public DateTime updatedStamp { get; set; }
    }
}
