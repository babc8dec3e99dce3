using System;

namespace PosCommons.CommonMethod
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// The value's text; "" for null and DBNull.
        /// </summary>
        public static string toString(object obj)
        {
            return obj == null || obj is DBNull ? "" : obj.ToString();
        }
    }
}
