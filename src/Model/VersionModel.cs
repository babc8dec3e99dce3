/*
 * Store version record; both time stamps are nullable DateTime, so a missing value stays null,
 * while both version fields are strings.
 */
using System;

namespace PosCommons.Model
{
    public class VersionModel
    {
        public string PRODUCT_STORE_ID { get; set; }
        public string CUR_VERSION { get; set; }
        public DateTime? CREATE_TIME { get; set; }
        public DateTime? UPDATE_TIME { get; set; }
        public string NEWS_VERSION { get; set; }
        public string IS_RES_LOGIN { get; set; }
    }
}
