using System;

namespace PosCommons.Model.Temp
{
	/// <summary>
    /// 会员信息维护<V16.1>为区分会员和员工,给当事人类型装加一个MEMBER的属性
	/// </summary>
    public class PartyMember
	{
		/// <summary>
		/// Set to DateTime.MinValue when not assigned.
		/// </summary>
		public DateTime createdStamp { get; set; }


		public DateTime updatedStamp { get; set; }


		/// <summary>
        /// 当事人Id
        /// </summary>
		public string partyId { get; set; }


		/// <summary>
        /// 会员卡号+电话号码
        /// </summary>
		public string valueCardId { get; set; }
	}
}
