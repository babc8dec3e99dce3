using System;

namespace PosCommons.Model.Temp
{
    /// <summary>
    /// birthDate is not nullable, so an unknown birth date reads as DateTime.MinValue.
    /// </summary>
    public class Person
    {
		public DateTime birthDate { get; set; }



		public DateTime createdStamp { get; set; }


		public DateTime updatedStamp { get; set; }

		/// <summary>
        /// 当事人编码 SN+[YYMMDD]+[0001]
        /// </summary>
		public string partyId { get; set; }


		/// <summary>
        /// 当事人姓名
        /// </summary>
		public string name { get; set; }


		/// <summary>
        /// 手机号
        /// </summary>
		public string phoneMobile { get; set; }


		/// <summary>
        /// 备注
        /// </summary>
		public string comments { get; set; }


		/// <summary>
        /// 性别
        /// </summary>
		public string gender { get; set; }
    }
}
