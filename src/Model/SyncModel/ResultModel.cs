/*
 * Holds a sync reply: a status and an error message as strings, plus one Object-typed member per
 * table. Each table payload keeps whatever shape the deserializer gave it, so it must be cast or
 * converted before use. UploadOrder pairs one order header with one order item.
 */
using System;

namespace PosCommons.Model.SyncModel
{
	#region 底库同步
	public class ResultModel{	
		public string status {
			get;
			set;
		}
		public string errorMessage {
			get;
			set;
		}
		public Object CATEGORY_PRODUCT_REF
		{
			get;
			set;
		}
		public Object PRODUCT
		{
			get;
			set;
		}
		public Object PRODUCT_CATEGORY
		{
			get;
			set;
		}
		public Object PRODUCT_ASSOC
		{
			get;
			set;
		}
		public Object PARTY
		{
			get;
			set;
		}
        public Object PRODUCT_STORE
		{
			get;
			set;
		}
		public Object PRODUCT_STORE_ROLE
		{
			get;
			set;
		}
        public Object PRODUCT_STORE_PAYMMENT_SETTING
		{
			get;
			set;
		}
        public Object PRODUCT_STORE_FACILITY
		{
			get;
			set;
		}
        public Object FACILITY
		{
			get;
			set;
		}
        public Object INVENTORY_TRANSFER
		{
			get;
			set;
		}
        public Object MENU_POS
		{
			get;
			set;
		}
        public Object MENU_ROLE
		{
			get;
			set;
		}
        public Object PRODUCT_STORE_TARE
		{
			get;
			set;
		}
	}
	#endregion

    #region 订单
    public class UploadOrder

    {
        /// <summary>
        /// These are public fields rather than properties, and each holds a single object, not a
        /// list.
        /// </summary>
        public PosCommons.Model.ProductModel.OrderHeaderModel orderHeader;

        public PosCommons.Model.ProductModel.OrderItemModel orderItem;
    }
    #endregion 
}
