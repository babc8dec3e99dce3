/*
 * Per-store file link record: VERSION_LOCAL and VERSION_NEW are non-nullable ints that default to
 * 0, UPDATE_TIME defaults to DateTime.MinValue, and the execution cycle, time and status are plain
 * strings.
 */
using System;

namespace PosCommons.Model
{
    public class zyStoreFileLink
    {
        public string PRODUCT_STORE_ID { get; set; }
        public int VERSION_LOCAL { get; set; }
        public int VERSION_NEW { get; set; }
        public string FILE_TYPE { get; set; }
        public string FILE_NAME { get; set; }
        public string FILE_LINK { get; set; }
         

        public DateTime UPDATE_TIME { get; set; }
        public string EXECUTE_CYCLE { get; set; }
        public string EXECUTE_TIME { get; set; }
        public string SYS_STATUS { get; set; }
    }
}
