using NLog;

namespace PosCommons.Setting
{
    /// <summary>
    /// 程序设置，读取配置文件 pos.ini 的 [Setting] 节
    /// </summary>
    public class PosSetting
    {
        private static readonly PosSetting instance = new PosSetting();

        public static PosSetting getInstance()
        {
            return instance;
        }

        /// <summary>
        /// [Setting] 节中 key 的值，没有时返回空串
        /// </summary>
        public string getValue(string key)
        {
            return PosCommons.Module.UtilCommons.iniReadValue("Setting", key);
        }
    }

    /// <summary>
    /// 日志
    /// </summary>
    public class PosLog
    {
        /// <summary>
        /// 取名为 name 的 NLog 日志
        /// </summary>
        public static Logger getLogger(string name)
        {
            return LogManager.GetLogger(name);
        }
    }
}
