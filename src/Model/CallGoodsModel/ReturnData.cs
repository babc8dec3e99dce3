/*
 * Generic response holding data, flag and message, all as strings.
 */
namespace PosCommons.Model.CallGoodsModel
{
    public class ReturnData
    {
        public string data { get; set; }
        public string flag { get; set; }
        public string msg { get; set; }
    }
}
