using System;
using System.IO;

namespace PosCommons.OperateIniFile
{
    /// <summary>
    /// 读取ini配置文件
    /// </summary>
    public class OperateIniFile
    {
        /// <summary>
        /// Returns the value of key in [section] of the ini file, trimmed; noText when the file,
        /// the section or the key is missing. Section and key names ignore case, and lines
        /// starting with ';' or '#' are comments.
        /// </summary>
        public static string ReadIniData(string Section, string Key, string NoText, string iniFilePath)
        {
            if (!File.Exists(iniFilePath))
            {
                return NoText;
            }
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(iniFilePath))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (inSection && eq > 0 && !line.StartsWith(";") && !line.StartsWith("#")
                    && string.Equals(line.Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return NoText;
        }
    }
}
