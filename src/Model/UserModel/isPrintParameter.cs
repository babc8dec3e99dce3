namespace PosCommons.Model.UserModel
{
    /// <summary>
    /// All members are static, so these print settings are process-wide: one value per running
    /// client, shared by every form and order that reads them. Every flag is a string rather than a
    /// bool, so callers compare text and an unset setting reads as null, not false. A change made
    /// for one print job stays in effect for every later job until something resets it.
    /// </summary>
    public class isPrintParameter
    {
        /// <summary>
        /// 打印抹零
        /// </summary>
        public static string isPrintMaling { get; set; }

        /// <summary>
        /// 打印折扣卷
        /// </summary>
        public static string isPrintDiscount { get; set; }

        /// <summary>
        /// 打印钱币找零
        /// </summary>
        public static string isPrintRound { get; set; }

        /// <summary>
        /// 打印出售小票
        /// </summary>
        public static string isPrintSale { get; set; }

        /// <summary>
        /// 打印纸类型
        /// </summary>
        public static string printPaperType { get; set; }

        /// <summary>
        /// 获取打印机类型
        /// </summary>
        public static string takePrintType { get; set; }

        /// <summary>
        /// 小票打印大小
        /// </summary>
        public static string posPrintSize { get; set; }

        /// <summary>
        /// 外卖小票订单大小
        /// </summary>
        public static string takePrintSize { get; set; }

        /// <summary>
        /// pos小票机名称
        /// </summary>
        public static string posPrintName { get; set; }

        /// <summary>
        /// 外卖小票机名称
        /// </summary>
        public static string takePrintName { get; set; }

        /// <summary>
        /// 用于小票打印的Fr报表的名称
        /// </summary>
        public static string tbPrintName { get; set; }
        /// <summary>
        /// 用于小票打印的Fr报表的联名
        /// </summary>
        public static string tbPrintTypeName { get; set; }
        /// <summary>
        /// 是否使用第三方标签打印机
        /// </summary>
        public static string qtEquipment { get; set; }

        /// <summary>
        /// 下单自动打印
        /// </summary>
        public static string manualTakeOrdersStatus { get; set; }

        /// <summary>
        /// 打印碎小票
        /// </summary>
        public static string printSmallTicket { get; set; }

        /// <summary>
        /// 外卖默认打印单号
        /// </summary>
        public static string waimaiBarCode { get; set; }

        /// <summary>
        /// 外卖默认打印单号来源
        /// </summary>
        public static string waimaiSaleCode { get; set; }



        /// <summary>
        /// 提单打印机名称
        /// </summary>
        public static string scPrintName { get; set; }

        /// <summary>
        /// 提单打印机ID
        /// </summary>
        public static string scPrintId { get; set; }
    }

    /// <summary>
    /// Static, so each version string holds a single value for the whole process and stays null
    /// until something assigns it.
    /// </summary>
    public class AttrationItem
    {
        /// <summary>
        /// POSDLL版本号
        /// </summary>
        public static string posDllVersion { get; set; }

        /// <summary>
        /// C#的pos版本号
        /// </summary>
        public static string cDllVersion { get; set; }
    }

}
