using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Party or staff login row; enabled and hasLoggedOut are text flags, not bools.
    /// </summary>
    public class Party
    {
		public DateTime createdStamp { get; set; }


		public DateTime updatedStamp { get; set; }


		/// <summary>
        /// 当事人编码[SN]+"["+YYMM+"]"+[lastNum+1]
        /// </summary>
		public string partyId { get; set; }


		/// <summary>
        /// 当事人类型编码[当时人编码+(CLIENT/LIST/BSP/BPA/MERCH/BSCL/LEAS/CUST/EMPL/SHPO)]
        /// </summary>
		public string partyTypeId { get; set; }


		/// <summary>
        /// 密码
        /// </summary>
		public string currentPassword { get; set; }


		/// <summary>
        /// 用户登录ID
        /// </summary>
		public string userLoginId { get; set; }


		/// <summary>
        /// 是否有效
        /// </summary>
		public string enabled { get; set; }


		/// <summary>
        /// 是否已经退出
        /// </summary>
		public string hasLoggedOut { get; set; }
    }
}
