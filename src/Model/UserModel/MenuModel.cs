/*
 * Menu entry, and a record pairing a party id with a menu id; menuLevel and menuSort are nullable
 * ints, so a missing level or order stays null, while isVisble is a string.
 */
namespace PosCommons.Model.UserModel
{
    public class MenuModel
    {
        public string menuId { get; set; }
        public string menuName { get; set; }
        public int? menuLevel { get; set; }
        public int? menuSort { get; set; }
        public string menuPic { get; set; }
        public string menuShortcuts { get; set; }
        public string menuClass { get; set; }
        public string menuDll { get; set; }
        public string menuMethod { get; set; }
        public string isVisble { get; set; }
    }
    public class likeMenuModel
    {
        public string partyId { get; set; }
        public string menuId { get; set; }
        
    }
}
