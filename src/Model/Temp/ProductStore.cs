using System;


namespace PosCommons.Model.Temp{
	/// <summary>
	/// Store settings record; most flags are Y/N or code strings rather than booleans.
	/// </summary>
	public class ProductStore{	
		/// <summary>
		/// Nullable, so rows that have no stamp still load.
		/// </summary>
		public DateTime? createdStamp { get; set; }

		public DateTime? updatedStamp { get; set; }

		public string productStoreId { get; set; }

		public string storeName { get; set; }

		public string telephone { get; set; }

		public string address { get; set; }

		/// <summary>
		/// Nullable; a store may have no closing time set.
		/// </summary>
		public DateTime? STORE_CLOSETIME { get; set; }

		/// <summary>
		/// Y监控摄像头已安装 N客户不要求安装
		/// </summary>
		public string MONIT_EQUIPMENT { get; set; }

		/// <summary>
		/// 肺片桌数
		/// </summary>
		public string PULMONARY_TABLETS { get; set; }

		/// <summary>
		/// 参与公司的折扣促销
		/// </summary>
		public string IS_CX_ZDZK { get; set; }

		/// <summary>
		/// 参加公司促销活动
		/// </summary>
		public string IS_CX_REQUEST {get; set; }

		/// <summary>
		/// 距关店的时间
		/// </summary>
		public string JZ_LATE_HOURS { get; set; }

		/// <summary>
		/// 作料比，1是4/2,2是4.5/1.75,3是4.5/2
		/// </summary>
		public Int32 SEASONING_RATIO { get; set; }

		/// <summary>
		/// 订单评价同步
		/// </summary>
		public string IS_ORDER_EVALUATE { get; set; }

		/// <summary>
		/// POS机保存订单的天数
		/// </summary>
		public string POS_SAVE_DAYS { get; set; }

		/// <summary>
		/// 赊账 踢餐
		/// </summary>
		public string IS_CREDIT { get; set; }



	}
}
