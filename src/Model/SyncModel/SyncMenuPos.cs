/*
 * Holds one menu row for syncing. Identifiers, name, picture, shortcut and the class, DLL and
 * method names are strings; level and sort order are ints that default to zero. Each accessor pair
 * is written with set before get, which changes nothing, since both are plain auto-implemented
 * accessors.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// MENU_POS
    /// </summary>
    public class SyncMenuPos
    {
        public string MENU_ID
        {
            set;
            get;
        }
        public string PARENT_MENU_ID
        {
            set;
            get;
        }
        public string MENU_NAME
        {
            set;
            get;
        }
        public string MENU_PIC
        {
            set;
            get;
        }
        public string MENU_SHORTCUTS
        {
            set;
            get;
        }
        public string MENU_CLASS
        {
            set;
            get;
        }
        public string MENU_DLL
        {
            set;
            get;
        }

        public string MENU_METHOD
        {
            set;
            get;
        }

        public int MENU_LEVEL
        {
            set;
            get;
        }

        /// <summary>
        /// This is an int, so ordering by it is numeric rather than by text.
        /// </summary>
        public int MENU_SORT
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
