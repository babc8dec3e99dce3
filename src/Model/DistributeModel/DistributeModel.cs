/*
 * Plain property bags for kilogram-based warehouse sorting: FactoryPackedNetWeight pairs a store
 * and product with a packing weight, and PSDeliveryWindow describes one warehouse delivery window
 * and the scale tied to it. Neither type holds logic, so there is no call order or shared state.
 */
namespace PosCommons.Model.DistributeModel
{
    /// <summary>
    /// 工厂到仓库分拣单位为公斤（KG）时，对应的仓库分拣包装规格
    /// </summary>
    public class FactoryPackedNetWeight
    {
        //PRODUCT_STORE_ID-门店
        public string PRODUCT_STORE_ID { get; set; }  
        //PRODUCT_ID-任意一家工厂
        public string PRODUCT_ID { get; set; }
        //PACKED_NET_WEGIHT-对应的仓库分拣包装规格
        public decimal PACKED_NET_WEGIHT { get; set; }
        //IS_SCALE_SORT-工厂到仓库分拣单位为公斤（KG）(101670)
        public string IS_SCALE_SORT { get; set; }
    }
    /// <summary>
    /// 仓库出货口表
    /// </summary>
    public class PSDeliveryWindow
    {
        public string DOC_ID { get; set; }          //DOC_ID-单号   如果时添加为系统生成，如果为从网页下载则为网页单号
        public string PRODUCT_STORE_ID { get; set; }    //PRODUCT_STORE_ID-门店
        public string FACILITY_ID { get; set; }     //FACILITY_ID-仓库
        public string WINDOW_ID { get; set; }       //WINDOW_ID-出货口编码
        public string SCALE_ID { get; set; }        //SCALE_ID-对应电子秤ID
        /// <summary>
        /// ENABLED and IS_SYNC are strings rather than booleans, so they hold whatever text the
        /// data source stores.
        /// </summary>
        public string ENABLED { get; set; }         //ENABLED-状态
        public string IS_SYNC { get; set; }         //IS_SYNC-同步状态
        public string DESCRIPTION { get; set; }     //DESCRIPTION-出货口名
        public string MEMO { get; set; }            //MEMO-备注
        /// <summary>
        /// KG_CONVER holds the packing weight as text, unlike the decimal PACKED_NET_WEGIHT, so
        /// numeric use needs a conversion.
        /// </summary>
        public string KG_CONVER { get; set; }       //KG_CONVER-对应分拣包装规格(公斤)
    }
}
