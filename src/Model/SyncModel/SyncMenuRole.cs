/*
 * Holds one row pairing a menu identifier with a role type identifier and the IS_VISBLE string.
 * Its two timestamps read as DateTime.MinValue until set.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// MENU_ROLE
    /// </summary>
    public class SyncMenuRole
    {

        public string MENU_ID
        {
            set;
            get;
        }

        public string ROLE_TYPE_ID
        {
            set;
            get;
        }

        public string IS_VISBLE
        {
            set;
            get;
        }

        public DateTime CREATED_STAMP
        {
            set;
            get;
        }
        public DateTime UPDATED_STAMP
        {
            set;
            get;
        }
    }
}
