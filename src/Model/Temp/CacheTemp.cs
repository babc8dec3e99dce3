namespace PosCommons.Model.Temp
{
    /// <summary>
    /// 缓存模型
    /// </summary>
    [System.Serializable]
    public class CacheTemp
    {
        /// <summary>
        /// 缓存编号
        /// </summary>
        public int? CACHE_ID
        {
            // Nullable, so a cache row that has not been stored yet can carry no identifier.
            get;
            set;
        }

        /// <summary>
        /// 缓存类型
        /// </summary>
        public string CACHE_TYPE
        {
            get;
            set;
        }

        /// <summary>
        /// 缓存内容
        /// </summary>
        public string CACHE_JSON
        {
            // Holds the cached content as JSON text; the class itself never parses or validates
            // it.
            get;
            set;
        }

        /// <summary>
        /// 缓存属性
        /// </summary>
        public string CACHE_ATTR
        {
            get;
            set;
        }

    }
}
