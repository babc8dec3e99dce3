using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using PosCommons.CommonMethod;
using PosCommons.Database;
using PosCommons.Model.ProductModel;
using PosCommons.Model.Temp;
using PosCommons.Model.UserModel;

namespace PosCommons.Print
{
    /// <summary>
    /// 小票的输入(调用程序在打印前设置)和各小票共用的状态、方法
    /// </summary>
    public partial class PrintTicket
    {
        #region 小票输入，打印前由调用程序设置

        /// <summary>
        /// 销售商品明细
        /// </summary>
        public static List<SaleItem> itemList = new List<SaleItem>();

        /// <summary>
        /// 支付明细
        /// </summary>
        public static List<PayItem> payList = new List<PayItem>();

        /// <summary>
        /// 会员信息：会员编号、累计积分、本次积分、折扣比例、优惠金额(5项)；null或空时不打印会员信息
        /// </summary>
        public static string[] party;

        /// <summary>
        /// 抽奖活动信息(awardsName 兑奖码, exchangeDeadline 截止日期)；null或空时不打印兑奖区
        /// </summary>
        public static Dictionary<string, string> itemsDic;

        /// <summary>
        /// 门店编号
        /// </summary>
        public static string storeId = "";

        /// <summary>
        /// 门店名称
        /// </summary>
        public static string productStoreName = "";

        /// <summary>
        /// 流水号(订单号)
        /// </summary>
        public static string serialNum = "";

        /// <summary>
        /// 取餐号
        /// </summary>
        public static int serialNo;

        /// <summary>
        /// 秤号
        /// </summary>
        public static string scaleId = "";

        /// <summary>
        /// 应付金额
        /// </summary>
        public static string shouldPayMoney = "0";

        /// <summary>
        /// 优惠总额
        /// </summary>
        public static string totalDisount = "0";

        /// <summary>
        /// 找零
        /// </summary>
        public static string changeMoney = "0";

        /// <summary>
        /// 会员余额；空串时不打印
        /// </summary>
        public static string memberLeftMoney = "";

        /// <summary>
        /// 预订单："yes" 时打印预订取货信息
        /// </summary>
        public static string Yd = "";

        /// <summary>
        /// 预订单取货日期
        /// </summary>
        public static string takeTime = "";

        #endregion

        #region 打印时取得的状态

        /// <summary>
        /// 门店的小票语言(SYSTEM_INFO_CSALE.LANGUAGE)：1 中文，2 中英文，3 繁体
        /// </summary>
        private static string language = "1";

        /// <summary>
        /// These print-time flags default to "0" until set.
        /// </summary>
        private static string cashierId = "";
        private static string phoneNum = "";
        private static string isPrintMaling = "0";
        private static string isPrintDiscount = "0";
        private static string isPrintRound = "0";
        private static string isPrintSale = "0";

        /// <summary>
        /// 小票标题和广告，取自 DbBLL.getPrintMessage
        /// </summary>
        private static string printAdMessage = "";
        private static string printAdMessage1 = "";
        private static string printTitle = "";

        /// <summary>
        /// 放料比例(千分比)
        /// </summary>
        private static int seasoningRatio;

        /// <summary>
        /// 放料单的佐料，由 getZYCondimentStandard 填入
        /// </summary>
        private static List<ZYCondimentStandard> zYCondimentStandardsList = new List<ZYCondimentStandard>();

        #endregion

        /// <summary>
        /// 打印位图文件
        /// </summary>
        /// <param name="fileName">bmp文件路径</param>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi)]
        public static extern int PrintBitmapFile(char[] fileName, int n);

        /// <summary>
        /// 取门店的小票语言，门店没有设置时为"1"
        /// </summary>
        public static void getPosLanguage()
        {
            // A missing row or an empty LANGUAGE both fall back to "1". Any other stored value is
            // kept as it is.
            DataBase db = new DataBase();
            var sql = "SELECT * from SYSTEM_INFO_CSALE where PRODUCT_STORE_ID= @storeId ";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // A null store id is sent as an empty string, so the query still runs and simply finds
            // no row.
            dic.Add("storeId", UserLoginModel.PRODUCT_STORE_ID ?? "");
            DataRow dr = db.GetDataRow(sql, dic);
            language = dr != null && UtilValidate.isNotEmpty(dr["LANGUAGE"]) ? dr["LANGUAGE"].ToString() : "1";
        }

        /// <summary>
        /// 开始打印：content 为图片文件时先加入该图片；加入失败(返回值不是240)时不打印
        /// </summary>
        /// <param name="type">BeginPrint 的打印类型</param>
        /// <param name="content">bmp文件路径，空串时只打印已加入的文字</param>
        public static void doPrint(int type, string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                // The path is passed as a char array. 240 is the only success value, matching the
                // other device calls.
                int ret = PrintBitmapFile(content.ToCharArray(), 0);
                if (ret != 240)
                {
                    logger.Error("PrintTicket doPrint PrintBitmapFile:" + ret + "," + content);
                    // Returns before BeginPrint, so a bitmap that fails to load means nothing is
                    // printed for this call.
                    return;
                }
            }
            BeginPrint(type);
        }

        /// <summary>
        /// 简体中文转繁体中文(逐字对照，表中没有的字不变)
        /// </summary>
        public static string SCtoTC(string s)
        {
            // A null string is returned unchanged, and an empty string gives an empty result.
            if (s == null)
            {
                return s;
            }
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                // Each character is looked up by its position in simplifiedChars and replaced with
                // the character at the same position in traditionalChars.
                int i = simplifiedChars.IndexOf(c);
                sb.Append(i < 0 ? c : traditionalChars[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 简繁对照：小票固定文字及常见卤味品名用到的字
        /// </summary>
        private const string simplifiedChars =
            "临为义买于亲们价优会余兑凭务动区单卖卤发号后员国图备奖实对尽并应当录总户换数无时机条标检欢测爱电码确积称税类线细结给统编获补装计订证识试话语请谢败货质购贰贴费赖达遗银销门问间陆项预题额驱鲜"
            + "鸭鸡猪酱肠头个块两汤烧凤虾鱼莲笋丝带联红东团饿";
        /// <summary>
        /// This table must stay the same length and order as simplifiedChars. Inserting or removing
        /// a character shifts every mapping after it.
        /// </summary>
        private const string traditionalChars =
            "臨為義買於親們價優會餘兌憑務動區單賣滷發號後員國圖備獎實對盡並應當錄總戶換數無時機條標檢歡測愛電碼確積稱稅類線細結給統編獲補裝計訂證識試話語請謝敗貨質購貳貼費賴達遺銀銷門問間陸項預題額驅鮮"
            + "鴨雞豬醬腸頭個塊兩湯燒鳳蝦魚蓮筍絲帶聯紅東團餓";

        /// <summary>
        /// 线上外卖订单打印后，同 printWaiMai 给本地外卖订单带上已打印标识
        /// </summary>
        /// <param name="orderId">平台订单号</param>
        /// <param name="platform">平台编码</param>
        /// <param name="ctime">下单时间</param>
        /// <param name="ptime">预计送达时间</param>
        public static void OnLinePrintWaiMai(string orderId, string platform, string ctime, string ptime)
        {
            // Only the order id and platform are passed on. The two times are written to the log
            // and used nowhere else here.
            logger.Debug("线上外卖订单已打印：" + orderId + "，" + platform + "，下单时间:" + ctime + "，预计送达时间:" + ptime);
            printWaiMai(orderId, platform);
        }

        /// <summary>
        /// 打印机一直忙、订单未打印时：记日志并提示收银员
        /// </summary>
        /// <param name="method">打印方法名</param>
        /// <param name="orderId">订单号</param>
        private static void printerBusy(string method, string orderId)
        {
            logger.Error("PrintTicket " + method + "：打印机忙，订单未打印:" + orderId);
            // The order id is shown in the dialog so the cashier knows which slip to print again.
            PosCommons.UI.NewMessageDialog.showDialog("提示信息", "打印机忙，订单" + orderId + "小票未打印，请稍后重新打印！");
        }
    }
}
