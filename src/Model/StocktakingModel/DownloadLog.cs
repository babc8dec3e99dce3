using System;

namespace Stocktaking
{
    /// <summary>
    /// 下载日志，对应表 DOWNLOAD_LOG
    /// </summary>
    public class DownloadLog
    {
        public string LOG_ID { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string DOWNLOAD_TYPE { get; set; }

        public string STATUS { get; set; }

        public string REMARK { get; set; }

        public string IS_SYNC { get; set; }

        public DateTime CREATED_STAMP { get; set; }
    }
}
