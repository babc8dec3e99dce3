/*
 * Holds one row linking a store to a facility. SEQUENCE_NUM is a non-nullable decimal that reads
 * as zero when unset, and FACILITY_SECQUENCE_ID is a separate string. The timestamps read as
 * DateTime.MinValue until set.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// PRODUCT_STORE_FACILITY
    /// </summary>
    public class SyncStoreFacility
    {
        public string PRODUCT_STORE_ID
        {
            get;
            set;
        }

        public string FACILITY_ID
        {
            get;
            set;
        }

        public decimal SEQUENCE_NUM
        {
            get;
            set;
        }

        public string FACILITY_SECQUENCE_ID
        {
            get;
            set;
        }

        public DateTime CREATED_STAMP
        {
            get;
            set;
        }

        public DateTime UPDATED_STAMP
        {
            get;
            set;
        }
    }
}
