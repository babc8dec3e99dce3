/*
 * Shares a flag that starts true and a controller IP read once from pos.ini.
 */
using PosCommons.OperateIniFile;

namespace PosCommons.Model.Temp
{
    public class AttrClass
    {
        public static bool isNotOpen = true;

        public static readonly string controllerIp = OperateIniFile.OperateIniFile.ReadIniData("Config", "ControllIp", "", ".\\pos.ini");

    }
}
