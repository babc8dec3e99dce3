namespace PosCommons.Model.Temp
{
    /// <summary>
    /// Links one party to one menu.
    /// </summary>
    public class Preference
    {
        /// <summary>
        /// 当事人编号
        /// </summary>
		public string partyId { get; set; }

		/// <summary>
        /// 菜单编号
        /// </summary>
		public string menuId { get; set; }
    }
}
