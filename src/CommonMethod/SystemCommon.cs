using System.Collections.Generic;
using System.Data;
using PosCommons.Database;

namespace PosCommons.CommonMethod
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class SystemCommon
    {
        /// <summary>
        /// 业态编码，由调用程序设置
        /// </summary>
        public static string flCode = "";

        /// <summary>
        /// 取系统参数表 SYSTEM_PARAM 中 PARAM_ID 为 key 的 PARAM_VALUE，没有时返回空串
        /// </summary>
        public static string getStringSystemParam(string key)
        {
            DataBase db = new DataBase();
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("paramId", key);
            DataRow dr = db.GetDataRow("SELECT PARAM_VALUE FROM SYSTEM_PARAM WHERE PARAM_ID = @paramId", dic);
            return dr == null ? "" : dr["PARAM_VALUE"].ToString();
        }
    }
}
