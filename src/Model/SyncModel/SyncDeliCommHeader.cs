/*
 * Holds one header row for syncing. The timestamps, print count and amount are non-nullable value
 * types, so unset ones read as DateTime.MinValue or zero. The status fields and IS_SYNC are free
 * strings, and nothing here limits them to particular values.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// DELIVERY_COMMAND_HEADER
    /// </summary>
    public class SyncDeliCommHeader
    {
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

        public decimal PRINT_NUM
        {
            get;
            set;
        }
        public decimal AMOUNT
        {
            get;
            set;
        }

        /// <summary>
        /// SyncDeliCommItem has a field with the same name. It is the only identifier the two types
        /// share.
        /// </summary>
        public string DOC_ID
        {
            get;
            set;
        }

        public string DOC_STATUS
        {
            get;
            set;
        }

        public string STATUS
        {
            get;
            set;
        }

        public string IS_SYNC
        {
            get;
            set;
        }

        public string MOVEMENT_TYPE_ID
        {
            get;
            set;
        }

        public string UPDATE_USER_ID
        {
            get;
            set;
        }

        public string PRODUCT_STORE_ID
        {
            get;
            set;
        }

        public string PRODUCT_STORE_ID_TO
        {
            get;
            set;
        }
    }
}
