using System;
using System.Collections;

namespace PosCommons.CommonMethod
{
    /// <summary>
    /// 非空校验
    /// </summary>
    public class UtilValidate
    {
        /// <summary>
        /// False for null, DBNull, an empty string and an empty collection; true otherwise.
        /// </summary>
        public static bool isNotEmpty(object obj)
        {
            if (obj == null || obj is DBNull)
            {
                return false;
            }
            if (obj is string)
            {
                return ((string)obj).Length > 0;
            }
            if (obj is ICollection)
            {
                return ((ICollection)obj).Count > 0;
            }
            return true;
        }
    }
}
