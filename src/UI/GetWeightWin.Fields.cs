/*
 * Keeps the weighing window's state and loads one product into it. getProductInfo reads the
 * product through DbBLL and shows its name, price and unit on the window and on the customer
 * screen that language selects. It then gathers the product's feature options into proList and
 * splits them into five option groups by category id. Each group with at least one option is laid
 * out by getSimBtn, and the names of those groups are passed to controlsInfo. The native
 * declarations at the end are the call points for the default pos_ad_dll scale and the ABX scale.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NLog;
using PosCommons.Database;
using PosCommons.Database.BLL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;

namespace PosCommons.UI
{
    /// <summary>
    /// 称重窗口的状态、商品载入和秤库的导入
    /// </summary>
    public partial class GetWeightWin : Form
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private static GetWeightWin getWeightWin;
        private DataBase db = new DataBase();

        /// <summary>秤品牌(pos.ini [Config] ScaleBrand)：ARVAS、QH、PBX、CX、ABX，其他为默认秤(pos_ad_dll)</summary>
        public string Brand = OperateIniFile.OperateIniFile.ReadIniData("Config", "ScaleBrand", "", ".\\pos.ini");
        /// <summary>"2" 英文副屏，其他中文副屏</summary>
        public string language;
        public string productId;
        public string saleStatus;
        public string storeId;
        /// <summary>
        /// Read once, when the window is constructed, so this instance does not see a later change
        /// to SCALE_ID.
        /// </summary>
        public string scaleId = Model.UserModel.UserLoginModel.SCALE_ID;
        /// <summary>开始称重的时间</summary>
        public string labDate;
        public string cancelJK;

        // 商品
        public string originSalePrice;
        public string malingWay;
        /// <summary>
        /// Filled from the product in getProductInfo, together with malingWay and originSalePrice.
        /// </summary>
        public int? malingDigits;
        public int ZheNum;

        // 结果(确认后由调用方读取；净重、皮重、应收在 label4、label6、label10)
        /// <summary>抹零前金额</summary>
        public string beforeMaling;
        /// <summary>按原价算的金额</summary>
        public string originSaleAmount;
        /// <summary>未截位的金额</summary>
        public double actualAmount;
        /// <summary>口味</summary>
        public string Taste = "";
        /// <summary>销售方式</summary>
        public string smType;
        /// <summary>分袋</summary>
        public string fznum;
        /// <summary>不放调料/做法的编号，以 ^ 分隔</summary>
        public string NoMetail = "";
        /// <summary>不放调料/做法的名称，以 , 分隔</summary>
        public string NoMetailStr = "";
        /// <summary>赠送</summary>
        public string zsStr = "";
        public int tasteMaxNum;

        // 皮重
        public string fixTare;
        public string isPeeling;
        public bool isPeel;
        public bool fixResult;
        public bool needTare = true;
        public bool fromSale;
        public List<ProductTakeTare> productTakeTares;
        public int pznum;

        // 选项
        public List<ProductTpyeInfo> proList;
        /// <summary>
        /// Each list is filled in getProductInfo by picking the entries of proList whose dictType
        /// matches the group's category id.
        /// </summary>
        public List<ProductTpyeInfo> saleType;
        public List<ProductTpyeInfo> tasteType;
        public List<ProductTpyeInfo> bowlCountType;
        public List<ProductTpyeInfo> practiceType;
        public List<ProductTpyeInfo> giveType;
        /// <summary>
        /// Page numbers start at 1. getProductInfo passes currentPageFS for sale type,
        /// currentPageKW for taste, currentPageWZ for bags, currentPage for practice and
        /// currentPageZS for give to getSimBtn.
        /// </summary>
        public int currentPage = 1;
        public int currentPageFS = 1;
        public int currentPageKW = 1;
        public int currentPageWZ = 1;
        public int currentPageZS = 1;

        // 秤
        public int m_openFlag;
        private IntPtr hModuleScale;
        private DllClass.IS1Info is1Info;
        private JYScaleHelper jyHelper;

        /// <summary>
        /// 由 getInstance 调用：只建窗口，不载入商品
        /// </summary>
        public GetWeightWin()
        {
            // The designer enables timer1 here with a 200 ms interval, so getWeight can tick
            // before any product has been loaded.
            InitializeComponent();
        }

        /// <summary>
        /// 从本地库载入商品：名称、单价、单位、抹零方式和位数，以及按特性分类
        /// (SALE_TYPE、TASTE_TYPE、BOWL_TYPE、PRACTICE_TYPE、GIVE_TYPE)列出的选项，并按有选项的组排版
        /// </summary>
        private void getProductInfo(string productId)
        {
            // A null result, flag "F" or an empty list ends the load with a prompt. labDate and
            // the fields of an earlier product are then left unchanged.
            List<Product> products = new List<Product>();
            ReturnBaseModel rm = DbBLL.getProductById(productId, ref products);
            if (rm == null || rm.flag == "F" || products == null || products.Count == 0)
            {
                promptInfo.Text = "未找到商品信息！";
                return;
            }
            Product product = products[0];
            // Set only once the product is found, as the start of weighing in yyyy-MM-dd HH:mm:ss.
            labDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            malingWay = product.malingWay;
            malingDigits = product.malingDigits;
            // A null sale price is shown as 0.00, and F2 always gives two decimals, so 12.5
            // becomes "12.50".
            originSalePrice = (product.salePrice ?? 0m).ToString("F2");
            label2.Text = product.productName;
            label8.Text = originSalePrice;
            label9.Text = "元/" + queryUomDes(product.saleUnit);
            if (language == "2")
            {
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().proName.Text = product.productName;
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().unitPrice.Text = originSalePrice;
            }
            else
            {
                PosCommons.CustomerScreen.CustomerScreen.getInstance().proName.Text = product.productName;
                PosCommons.CustomerScreen.CustomerScreen.getInstance().unitPrice.Text = originSalePrice;
            }

            // Rebuilt on each load, so options from a previously loaded product do not carry over.
            proList = new List<ProductTpyeInfo>();
            List<ProductFeatureCategory> categories = new List<ProductFeatureCategory>();
            DbBLL.getProuctFeature(productId, ref categories);
            // A null category list counts as empty. A null feature list for a category adds
            // nothing.
            foreach (ProductFeatureCategory category in categories ?? new List<ProductFeatureCategory>())
            {
                List<ProductFeature> features = new List<ProductFeature>();
                DbBLL.getProuctFeatureData(productId, category.productFeatureCategoryId, ref features);
                for (int i = 0; features != null && i < features.Count; i++)
                {
                    // dictSort is the 1-based position of the feature within its own category; for
                    // example, the third feature gets "3".
                    proList.Add(new ProductTpyeInfo { productId = productId, dictType = category.productFeatureCategoryId, dictName = features[i].productFeatureId, dictLabel = features[i].description, dictSort = (i + 1).ToString() });
                }
            }
            // Category ids are matched exactly. Entries with any other id stay in proList but get
            // no group.
            saleType = proList.FindAll(w => w.dictType == "SALE_TYPE");
            tasteType = proList.FindAll(w => w.dictType == "TASTE_TYPE");
            bowlCountType = proList.FindAll(w => w.dictType == "BOWL_TYPE");
            practiceType = proList.FindAll(w => w.dictType == "PRACTICE_TYPE");
            giveType = proList.FindAll(w => w.dictType == "GIVE_TYPE");
            List<string> groups = new List<string>();
            // Practice shows 10 options a page and the other groups 5, which matches the button
            // counts of the designer's panels. The group names keep this fixed order. For example,
            // a product with only sale and taste options passes "saleTypePanel,tasteTypePanel",
            // and a product with none passes an empty string.
            if (saleType.Count > 0) { getSimBtn(saleType, currentPageFS, 5, "saleTypePanel"); groups.Add("saleTypePanel"); }
            if (tasteType.Count > 0) { getSimBtn(tasteType, currentPageKW, 5, "tasteTypePanel"); groups.Add("tasteTypePanel"); }
            if (bowlCountType.Count > 0) { getSimBtn(bowlCountType, currentPageWZ, 5, "bowlCountTypePanel"); groups.Add("bowlCountTypePanel"); }
            if (practiceType.Count > 0) { getSimBtn(practiceType, currentPage, 10, "practiceTypePanel"); groups.Add("practiceTypePanel"); }
            if (giveType.Count > 0) { getSimBtn(giveType, currentPageZS, 5, "giveTypePanel"); groups.Add("giveTypePanel"); }
            controlsInfo(string.Join(",", groups));
        }

        #region 秤库
        // 默认秤(耀华，pos_ad_dll.dll)
        [DllImport("pos_ad_dll.dll", EntryPoint = "read_standard_stdcall", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern int read_standard_stdcall(byte[] str);
        /// <summary>
        /// Zero and tare commands for the default scale, used alongside read_standard_stdcall
        /// above.
        /// </summary>
        [DllImport("pos_ad_dll.dll", EntryPoint = "send_zero_stdcall", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern int send_zero_stdcall();
        [DllImport("pos_ad_dll.dll", EntryPoint = "set_tare_bykey_stdcall", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern int set_tare_bykey_stdcall(byte[] str);

        // 安宝通(ABX)秤，abxscale.dll
        [DllImport("abxscale.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern bool fOpenPort(string portName);
        /// <summary>
        /// Closes the port opened by fOpenPort; the other ABX calls talk through that port.
        /// </summary>
        [DllImport("abxscale.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern void fClosePort();
        /// <summary>
        /// 取一次读数(等待至多 timeout 个周期)：重量、稳定标志(S/U)、皮重、零位标志(Z)、去皮标志(T)
        /// </summary>
        [DllImport("abxscale.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern void fgetvalue(int timeout, out string weight, out string stableStatus, out string tareWeight, out string zeroZone, out string tareType);
        [DllImport("abxscale.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern void fsettare();
        [DllImport("abxscale.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern void fsetzero();
        #endregion
    }
}
