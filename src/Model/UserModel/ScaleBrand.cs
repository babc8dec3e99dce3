/*
 * String record describing one scale brand by name, protocol number, introduction and remarks.
 */
namespace PosCommons.Model.UserModel
{
    public class ScaleBrand
    {
        public string BRAND_NAME { get; set; }//品牌名
        public string BRAND_TRANSLATE { get; set; }//通讯协议编号
        public string BRAND_INTRODUCE { get; set; }//品牌简介
        public string BRAND_REMARKS { get; set; }//品牌备注
    }
}
