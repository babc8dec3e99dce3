/*
 * Holds one purchased product line with name, count, fee and pay time, all as strings.
 */
using System;

namespace PosCommons.Model.Temp
{
	[Serializable]
	public class UserOrderCrm{	

        public string productName { get; set; }

		public string buyNumber { get; set; }

        public string productFee { get; set; }

        public string payTime { get; set; }
    }
}
