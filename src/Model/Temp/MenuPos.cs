using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// One menu entry. menuClass, menuDll and menuMethod name the code the menu item is bound to,
    /// and menuLevel and menuSort are 0 when unset.
    /// </summary>
    public class MenuPos
    {
        /// <summary>
        /// 菜单编号
        /// </summary>
        public string menuId { get; set; }

        /// <summary>
        /// 父级菜单编号
        /// </summary>
        public string parentMenuId { get; set; }

        /// <summary>
        /// 菜单级别
        /// </summary>
        public int menuLevel { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string menuName { get; set; }

        /// <summary>
        /// 菜单图标
        /// </summary>
        public string menuPic { get; set; }

        /// <summary>
        /// 菜单排序
        /// </summary>
        public int menuSort { get; set; }

        /// <summary>
        /// 菜单快捷键
        /// </summary>
        public string menuShortcuts { get; set; }

        /// <summary>
        /// Class name that goes with menuDll and menuMethod.
        /// </summary>
        public string menuClass { get; set; }

        public string menuDll { get; set; }

        public string menuMethod { get; set; }

        public DateTime createdStamp { get; set; }

        public DateTime updatedStamp { get; set; }
    }
}
