/*
 * Stores the scale type in a single static, process-wide property.
 */
namespace PosCommons.Model.Temp
{
    public class AttratiItem
    {
        /// <summary>
        /// 电子秤类型
        /// </summary>
        public static string scaleType { get; set; }
    }
}
