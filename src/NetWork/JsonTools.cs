using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PosCommons.NetWork
{
    /// <summary>
    /// JSON 工具
    /// </summary>
    public class JsonTools
    {
        /// <summary>
        /// 字符串能否解析为 JSON 对象或数组
        /// </summary>
        public static bool IsJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return false;
            }
            try
            {
                JToken token = JToken.Parse(json);
                return token is JObject || token is JArray;
            }
            catch (JsonReaderException)
            {
                return false;
            }
        }

        public static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
