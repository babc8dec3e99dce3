using System;

namespace PosCommons.Module
{
    /// <summary>
    /// 公共工具方法
    /// </summary>
    public class UtilCommons
    {
        /// <summary>
        /// 配置文件，相对于当前工作目录
        /// </summary>
        private static string iniFilePath = @".\pos.ini";

        /// <summary>
        /// 读取 pos.ini 中 [section] 下 key 的值，文件、节或键不存在时返回空串
        /// </summary>
        public static string iniReadValue(string section, string key)
        {
            return OperateIniFile.OperateIniFile.ReadIniData(section, key, "", iniFilePath);
        }

        /// <summary>
        /// 长度为 len 的字符串 s 左补'0'到 total 位，如 (3,"123",5) 得 "00123"
        /// </summary>
        public static string getJointStr(int len, string s, int total)
        {
            return new string('0', total - len) + s;
        }
    }
}
