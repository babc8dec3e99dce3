/*
 * Prints a delivery ticket for a takeout order on a USB receipt printer through the native calls
 * declared here. The method reads the order header dictionary, builds the text blocks, and sends
 * each one to PrintTextByPaperWidth in ticket order: title, times, remark and invoice lines,
 * address, item table, fees and discounts, totals, then blank feed lines. Only after all text is
 * sent does it compete for the static isPrint flag under printLock, so that one caller at a time
 * issues BeginPrint. Failures are logged and shown in a dialog, and any exception is caught so it
 * never leaves the method.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using NLog;
using PosCommons.CommonMethod;
using PosCommons.UI;

namespace PosCommons.Print
{
    /// <summary>
    /// 小票打印类
    /// </summary>
    public partial class PrintTicket
    {
        /// <summary>
        /// 按照纸张大小打印文字
        /// </summary>
        /// <param name="str">要打印的文字</param>
        /// <param name="FontSize">字体大小</param>
        /// <param name="PaperWidth">纸张宽度(80或60)</param>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintTextByPaperWidth(string str, int FontSize, int PaperWidth);

        /// <summary>
        /// 设置USB打印方向
        /// </summary>
        /// <param name="Direction">Direction=0：正打，Direction=1：反打</param>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetUSBPrinterDirection(int Direction);

        /// <summary>
        /// 设置收纸方向
        /// </summary>
        /// <param name="Direction">Direction=0：右卷纸，Direction=1：左卷纸</param>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetTakeupMotorDirection(int Direction);

        /// <summary>
        /// 设置打印浓度
        /// </summary>
        /// <param name="Contrast">1~7：浓度递增</param>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetPrintContrast(int Contrast);

        /// <summary>
        /// 打印内容
        /// </summary>
        /// <param name="PrintType">终打印的方向及内容类型：PrintType=0：向前打，打印内容包括走纸 
        ///                                               PrintType=1：向后打，打印内容包括走纸
        ///                                               PrintType=2：向前打，打印内容包括走纸和切纸
        ///                                               PrintType=3：向后打，打印内容包括走纸和切纸
        ///                                               PrintType=8：只串口打印，不包括走纸和切纸
        ///                          </param>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int BeginPrint(int PrintType);

        /// <summary>
        /// Process-wide flag shared by every call. The caller that sets it is the only one allowed
        /// to issue BeginPrint, and it clears the flag on each exit path. The catch block also
        /// clears it.
        /// </summary>
        private static bool isPrint;
        /// <summary>
        /// Guards the test-and-set of isPrint so two callers cannot both see it false and both
        /// claim the print.
        /// </summary>
        private static readonly object printLock = new object();


        /// <summary>
        /// 打印任务小票
        /// </summary>
        public static void printTakeOutDeliverTicket(Dictionary<string, Object> orderHeaderAndUser, List<Dictionary<string, Object>> orderItemList,
            List<Dictionary<string, Object>> orderDiscountList, String sumMoney, String subtractMoney, String receivedMoney)
        {
            try
            {
                //设置正常打印方向
                PrintTicket.SetUSBPrinterDirection(0);
                // Roll direction 0 and contrast 5 (inside the documented 1–7 range) are applied on
                // every call before any text is sent. The return codes of these setup calls are
                // ignored.
                PrintTicket.SetTakeupMotorDirection(0);
                PrintTicket.SetPrintContrast(5);

                #region 打印前处理

                // These keys are read with the dictionary indexer, so a missing one throws
                // KeyNotFoundException and reaches the catch before any text is printed. Only
                // BUYER_MOBILE and BUYER_TELEPHONE are optional and default to an empty string.
                string platform = StringUtil.toString(orderHeaderAndUser["PLATFORM"]);
                string poiName = StringUtil.toString(orderHeaderAndUser["POI_NAME"]);
                string orderIndex = StringUtil.toString(orderHeaderAndUser["ORDER_INDEX"]);
                string exceptSendTime = StringUtil.toString(orderHeaderAndUser["EXPECT_SEND_TIME"]);
                string orderStartTime = StringUtil.toString(orderHeaderAndUser["ORDER_START_TIME"]);
                string orderBuyerRemark = StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_REMARK"]);
                string favoriteShopName = StringUtil.toString(orderHeaderAndUser["IS_FAVORITE"]);
                string buyerFullName = StringUtil.toString(orderHeaderAndUser["BUYER_FULL_NAME"]);
                string buyerMobile = "";
                if(orderHeaderAndUser.ContainsKey("BUYER_MOBILE"))
                {
                    buyerMobile = StringUtil.toString(orderHeaderAndUser["BUYER_MOBILE"]);
                }
                string buyerTelePhone = "";
                if (orderHeaderAndUser.ContainsKey("BUYER_TELEPHONE"))
                {
                    buyerTelePhone = StringUtil.toString(orderHeaderAndUser["BUYER_TELEPHONE"]);
                }
                string deliverAreaProvince = StringUtil.toString(orderHeaderAndUser["PROVINCE"]);
                string deliverAreaCity = StringUtil.toString(orderHeaderAndUser["CITY"]);
                string deliverAreaDistrct = StringUtil.toString(orderHeaderAndUser["DISTRICT"]);
                string deliverAreaDetail = StringUtil.toString(orderHeaderAndUser["BUYER_FULL_ADDRESS"]);
                string orderAgingType = StringUtil.toString(orderHeaderAndUser["ORDER_AGING_TYPE"]);
                string orderInvoiceTitle = StringUtil.toString(orderHeaderAndUser["ORDER_INVOICE_TITLE"]);
                string orderInvoiceContent = StringUtil.toString(orderHeaderAndUser["ORDER_INVOICE_CONTENT"]);
                string tableName = StringUtil.toString(orderHeaderAndUser["TABLE_NAME"]); //台号
                string isPHF = StringUtil.toString(orderHeaderAndUser["IS_PHF"]);
                string preDeliveryTime = StringUtil.toString(orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"]);
                preDeliveryTime = string.IsNullOrEmpty(preDeliveryTime) ? "" : StringUtil.toString(orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"]);
                string orderPayType = StringUtil.toString(orderHeaderAndUser["ORDER_PAY_TYPE"]);
                string platformOrderId = StringUtil.toString(orderHeaderAndUser["PLAT_ORDER_ID"]);//平台订单ID
                // Only the value "1" becomes the cash-on-delivery label. Every other value,
                // including an empty one, becomes the online-payment label.
                if (orderPayType.Equals("1"))
                {
                    orderPayType = "货到付款";
                }
                else
                {
                    orderPayType = "在线支付";
                }

                // Collects the favorite-store, remark, invoice-title and tax-number lines, each
                // indented two spaces. The whole block goes to the printer in one call at font
                // size 40, after the header.
                StringBuilder orderExtendInfo = new StringBuilder();


                //顾客送货地址
                deliverAreaDetail = deliverAreaProvince + deliverAreaCity + deliverAreaDistrct + deliverAreaDetail;
                if (!string.IsNullOrEmpty(favoriteShopName))
                {
                    // Printed only when IS_FAVORITE has text; the prefixed value is one line and
                    // is not wrapped.
                    favoriteShopName = "收藏门店:" + favoriteShopName;
                    orderExtendInfo.Append("  " + favoriteShopName + "\r\n");
                }

                //订单备注
                if (string.IsNullOrEmpty(orderBuyerRemark))
                {
                    // With no remark, the label is still printed and followed by an empty line, so
                    // the remark area always appears on the ticket.
                    orderBuyerRemark = "备注:" + "\r\n";
                    orderExtendInfo.Append("  " + orderBuyerRemark + "\r\n");
                }
                else
                {
                    orderBuyerRemark = "备注:" + orderBuyerRemark;
                    
                    // Line breaks are removed before wrapping so each printed line holds exactly
                    // the 10 characters counted below.
                    orderBuyerRemark = System.Text.RegularExpressions.Regex.Replace(orderBuyerRemark, @"[\r\n]", "");//去除换行符
                    // Ceiling division into 10-character lines. A 23-character remark plus the
                    // 3-character label gives 26 characters: 26/10 = 2, the remainder 6 adds a
                    // third line, and the lines hold 10, 10 and 6 characters.
                    int i = orderBuyerRemark.Length / 10;
                    if (orderBuyerRemark.Length % 10 > 0) //有换行 判断是否刚好一行
                    {
                        i++;
                    }

                    for (int n = 0; n < i; n++)
                    {
                        // Skip/Take works on chars, so each slice is at most 10 chars and the last
                        // one may be shorter.
                        orderExtendInfo.Append("  " + (new String(orderBuyerRemark.Skip(n * 10).Take(10).ToArray())) + "\r\n");


                    }
                }
                //发票信息
                if (string.IsNullOrEmpty(orderInvoiceTitle))
                {
                }
                else
                {
                    // The invoice title is skipped entirely when empty; otherwise it is prefixed
                    // and wrapped into 10-character lines exactly like the remark.
                    orderInvoiceTitle = "发票:" + orderInvoiceTitle;

                    orderInvoiceTitle = System.Text.RegularExpressions.Regex.Replace(orderInvoiceTitle, @"[\r\n]", "");//去除换行符
                    int i = orderInvoiceTitle.Length / 10;
                    if (orderInvoiceTitle.Length % 10 > 0) //有换行 判断是否刚好一行
                    {
                        i++;
                    }

                    for (int n = 0; n < i; n++)
                    {
                        orderExtendInfo.Append("  " + (new String(orderInvoiceTitle.Skip(n * 10).Take(10).ToArray())) + "\r\n");
                    }
                }

                //发票内容
                if (string.IsNullOrEmpty(orderInvoiceContent))
                {
                }
                else
                {
                    // Same wrapping as the title; a 25-character tax number becomes 28 characters
                    // with its label, printed as lines of 10, 10 and 8.
                    orderInvoiceContent = "税号:" + orderInvoiceContent;
                    orderInvoiceContent = System.Text.RegularExpressions.Regex.Replace(orderInvoiceContent, @"[\r\n]", "");//去除换行符
                    int i = orderInvoiceContent.Length / 10;
                    if (orderInvoiceContent.Length % 10 > 0) //有换行 判断是否刚好一行
                    {
                        i++;
                    }

                    for (int n = 0; n < i; n++)
                    {
                        orderExtendInfo.Append("  " + (new String(orderInvoiceContent.Skip(n * 10).Take(10).ToArray())) + "\r\n");
                    }
                }
                #endregion

                #region 小票头部分 打印时间等

                // Headings use font size 40 and body text 24; every call passes paper width 60.
                PrintTicket.PrintTextByPaperWidth("  给配送\r\n", 40, 60);
                PrintTicket.PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                
                // The platform check wins over the aging type. Any other order with a non-empty
                // ORDER_AGING_TYPE gets a dine-in, pickup or plain title. An order with an empty
                // aging type gets the takeout title, with the extra suffix only when IS_PHF is
                // "1".
                if (platform == "口碑")
                {
                    PrintTicket.PrintTextByPaperWidth("  **  #" + orderIndex + platform + "点餐**\r\n", 40, 60);
                }
                else if (orderAgingType != null && orderAgingType != "")
                {
                    if (orderAgingType == "ZITI")
                    {
                        // Only this branch prints the table number; other branches ignore
                        // TABLE_NAME.
                        PrintTicket.PrintTextByPaperWidth("  **  #" + orderIndex + platform + "堂食**\r\n", 40, 60);
                        PrintTicket.PrintTextByPaperWidth("  台号:" + tableName + "\r\n", 40, 60);
                    }
                    else if (orderAgingType == "WAIDAI")
                    {
                        PrintTicket.PrintTextByPaperWidth("  **  #" + orderIndex + platform + "自提**\r\n", 40, 60);
                    }
                    else
                    {
                        PrintTicket.PrintTextByPaperWidth("  **  #" + orderIndex + platform + "**\r\n", 40, 60);
                    }
                }
                else
                {
                    if (isPHF == "1"){
                        PrintTicket.PrintTextByPaperWidth("  **  #" + orderIndex + platform + "外卖**拼好饭\r\n", 40, 60);
                    } else{
                        PrintTicket.PrintTextByPaperWidth("  **  #" + orderIndex + platform + "外卖**\r\n", 40, 60);
                    }
                    
                }

                PrintTicket.PrintTextByPaperWidth("     **" + poiName + "**\r\n", 24, 60);
                PrintTicket.PrintTextByPaperWidth("   \r\n", 40, 60);
                // An empty pre-delivery time prints the deliver-immediately line. Otherwise the
                // time is printed at size 28 between two size-40 lines.
                if (string.IsNullOrEmpty(preDeliveryTime))
                {
                    PrintTicket.PrintTextByPaperWidth("  期望立即送达！\r\n", 40, 60);
                }
                else
                {
                    PrintTicket.PrintTextByPaperWidth("  期望于\r\n", 40, 60);
                    PrintTicket.PrintTextByPaperWidth("    " + preDeliveryTime + "\r\n", 28, 60);
                    PrintTicket.PrintTextByPaperWidth("                 送达\r\n", 40, 60);
                }
                PrintTicket.PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                PrintTicket.PrintTextByPaperWidth("  下单时间:" + orderStartTime + "\r\n", 24, 60);
                // The print time comes from the local clock at this moment, not from the order.
                PrintTicket.PrintTextByPaperWidth("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
                PrintTicket.PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24, 60);
                PrintTicket.PrintTextByPaperWidth("  订单号:" + platformOrderId + "\r\n", 24, 60);
                PrintTicket.PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                // The remark and invoice block built above is printed here, below the order
                // number.
                PrintTicket.PrintTextByPaperWidth(orderExtendInfo.ToString(), 40, 60);

                #endregion

                #region 客户信息
                StringBuilder shippingInfo = new StringBuilder();
                shippingInfo.Append("  -------------------------------\r\n");
                // The address is province, city, district and detail joined without separators. It
                // is wrapped at 10 characters: 25 characters print as 10, 10 and 5, while exactly
                // 20 print as two lines with no trailing empty line.
                deliverAreaDetail = System.Text.RegularExpressions.Regex.Replace(deliverAreaDetail, @"[\n\r]", "");//去除换行符
                while (deliverAreaDetail.Length > 10)
                {
                    shippingInfo.Append("  " + deliverAreaDetail.Substring(0, 10) + "\r\n");
                    deliverAreaDetail = deliverAreaDetail.Substring(10);
                }
                if (deliverAreaDetail.Length > 0)
                {
                    shippingInfo.Append("  " + deliverAreaDetail + "\r\n");
                }
                // Mobile, telephone and name lines are appended even when empty, which leaves
                // blank lines on the ticket.
                shippingInfo.Append("  " + buyerMobile + "\r\n");
                shippingInfo.Append("  " + buyerTelePhone + "\r\n");
                shippingInfo.Append("  " + buyerFullName + "\r\n");
                shippingInfo.Append("  -------------------------------\r\n");
                PrintTicket.PrintTextByPaperWidth(shippingInfo.ToString(), 40, 60);

                #endregion

                #region 拼接打印参数
                //小票表头
                StringBuilder productHead = new StringBuilder();
                productHead.Append(" \r\n");
                productHead.Append("  ********************************\r\n");
                productHead.Append("  --------------------------------\r\n");
                // Column header for the item rows built below: name lines, then a row with
                // quantity and line total.
                productHead.Append("      品名    数量/重量      金额  \r\n");
                productHead.Append("  --------------------------------\r\n");
                PrintTicket.PrintTextByPaperWidth(productHead.ToString(), 24, 60);
                //打印小票商品列表
                StringBuilder productList = new StringBuilder();
                foreach (Dictionary<String, Object> itemDic in orderItemList)
                {
                    // The display name is SKU_NAME followed by FOOD_PROPERTY when that is
                    // non-null. A null SKU_NAME throws and aborts the ticket through the catch.
                    string skuName = itemDic["SKU_NAME"].ToString() + (itemDic["FOOD_PROPERTY"] == null ? "" : itemDic["FOOD_PROPERTY"].ToString());
                    string unit = itemDic["UNIT"] == null ? "" : itemDic["UNIT"].ToString();
                    // Names over 10 characters are emitted in 10-character lines; the remainder
                    // carries on to the check below.
                    if (skuName.Length > 10)
                    {
                        while (skuName.Length > 10)
                        {
                            productList.Append("  " + skuName.Substring(0, 10) + "\r\n");
                            skuName = skuName.Substring(10);
                        }
                    }
                    // The last name piece is printed with the unit, and the next row starts with
                    // 15 spaces of indent. When the name length is an exact multiple of 10,
                    // nothing remains: no unit is printed and the quantity starts at the line's
                    // beginning without the indent.
                    if (skuName.Length > 0)
                    {
                        productList.Append("  " + skuName + "  " + unit + "\r\n");
                        productList.Append("               ");
                    }
                    // The quantity gets 6 minus its length spaces and then "*". For "2" that is 5
                    // spaces and "*2"; quantities of 6 or more characters get no spaces.
                    String skuNumber = StringUtil.toString(itemDic["QUANTITY"]);
                    //pad left
                    if (skuNumber.Length < 6)
                    {
                        for (int i = 0; i < (6 - skuNumber.Length); i++)
                        {
                            productList.Append(" ");
                        }
                        productList.Append("*").Append(skuNumber);
                    }
                    else
                    {
                        productList.Append("*").Append(skuNumber);
                    }
                    productList.Append("   ");
                    // Line total is PRICE times QUANTITY formatted with two decimals and
                    // right-aligned to 8 characters. Price 12.5 times 2 gives "25.00", preceded by
                    // 3 spaces.
                    string skuPrice = (Convert.ToDouble(itemDic["PRICE"]) * Convert.ToDouble(itemDic["QUANTITY"])).ToString("F2");
                    if (skuPrice.Length < 8)
                    {
                        for (int i = 0; i < 8 - skuPrice.Length; i++)
                        {
                            productList.Append(" ");
                        }
                        productList.Append(skuPrice);
                    }
                    else
                    {
                        productList.Append(skuPrice);
                    }

                    productList.Append(" \r\n");
                }
                PrintTicket.PrintTextByPaperWidth(productList.ToString(), 24, 60);

                //打印小票总价部分
                StringBuilder otherPart = new StringBuilder();
                otherPart.Append("  ---------------其它-------------\r\n");
                //配送费
                otherPart.Append("  \r\n");
                // A fee prints only when it is not empty and not equal to the string "0". A value
                // such as "0.00", or a non-string zero, still prints. The amount is right-aligned
                // to 10 characters.
                if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) && !("0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"])))
                {
                    otherPart.Append("  配送费                " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
                }
                //包装费
                if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) && !("0".Equals(orderHeaderAndUser["PACKAGING_MONEY"])))
                {
                    otherPart.Append("  包装费                " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
                }
                //优惠金额
                if (UtilValidate.isNotEmpty(orderDiscountList))
                {
                    foreach (Dictionary<string, object> discountItem in orderDiscountList)
                    {
                        string discountCode = discountItem["DISCOUNT_CODE"].ToString();
                        string discountPrice = discountItem["DISCOUNT_PRICE"].ToString();
                        // Up to 15 characters stay on one line, with the price right after "]".
                        // From 16 to 30, the first 10 characters go on one line and the rest plus
                        // "]" on the next, followed by the price; a 20-character code prints 10
                        // and 10. From 31 to 40 the split is the same, but the price goes on its
                        // own line. Over 40, the code prints unsplit and the price goes on the
                        // next line.
                        if (discountCode.Length <= 15)
                        {
                            otherPart.Append("[" + StringUtil.toString(discountCode) + "]");
                        }
                        else if (discountCode.Length > 15 && discountCode.Length <= 30)
                        {
                            string discountCodeStr = discountCode;
                            string strOne = discountCodeStr.Substring(0, 10);
                            string strTwo = discountCode.Substring(10, discountCode.ToString().Length - 10);
                            otherPart.Append("[" + StringUtil.toString(strOne) + "\r\n");
                            otherPart.Append("  " + StringUtil.toString(strTwo) + "]");
                        }
                        else if (discountCode.Length > 30 && discountCode.Length <= 40)
                        {
                            string discountCodeStr = discountCode;
                            string strOne = discountCodeStr.Substring(0, 10);
                            string strTwo = discountCode.Substring(10, discountCode.ToString().Length - 10);
                            otherPart.Append("[" + StringUtil.toString(strOne) + "\r\n");
                            otherPart.Append("  " + StringUtil.toString(strTwo) + "]\r\n");
                        }
                        else
                        {
                            otherPart.Append("[" + StringUtil.toString(discountCode) + "]\r\n");
                        }
                        // PadLeft(5) only widens short prices: "3" becomes four spaces then "3",
                        // and longer values print unchanged.
                        otherPart.Append(StringUtil.toString(discountPrice).PadLeft(5, ' ') + "\r\n");
                    }
                }
                otherPart.Append("  ********************************\r\n");
                PrintTicket.PrintTextByPaperWidth(otherPart.ToString(), 24, 60);
                //打印小票最后一部分
                StringBuilder lastPart1 = new StringBuilder();
                // The string is 15 characters of spaces and label plus the amount, so it reaches
                // 20 unless the amount has 4 characters. "8.00" gives 19 and one extra leading
                // space, while "58.00" gives 20 and none. Ten more spaces are always added before
                // it.
                String tempString = "          商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                if (tempString.Length < 20)
                {

                    for (int i = 0; i < 20 - tempString.Length; i++)
                    {
                        lastPart1.Append(" ");
                    }
                }
                lastPart1.Append("          ");
                lastPart1.Append(tempString + "\r\n");
                PrintTicket.PrintTextByPaperWidth(lastPart1.ToString(), 40, 60);
                StringBuilder lastPart2 = new StringBuilder("");
                lastPart2.Append("    ");
                // This string is measured only for padding, and its length does not change inside
                // the loop. For the online-payment label (6 characters) and a payable amount of
                // "35.5" it is 10, so 4 spaces follow the 4 leading ones. The trailing currency
                // character is not counted.
                StringBuilder pad = new StringBuilder("("+ orderPayType + ")"+StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));
                if (pad.Length < 14)
                {

                    for (int i = 0; i < 14 - pad.Length; i++)
                    {
                        lastPart2.Append(" ");
                    }
                }
                lastPart2.Append("(" + orderPayType + ")");
                lastPart2.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元\r\n");
                PrintTicket.PrintTextByPaperWidth(lastPart2.ToString(), 40, 60);
                // Six blank lines are sent last so the ticket text clears the printer before
                // feeding or cutting.
                StringBuilder endPart = new StringBuilder();
                endPart.Append(" \r\n");
                endPart.Append(" \r\n");
                endPart.Append(" \r\n");
                endPart.Append(" \r\n");
                endPart.Append(" \r\n");
                endPart.Append(" \r\n");
                // Only the result of this final text call is checked; earlier
                // PrintTextByPaperWidth results are discarded. The code treats 240 as success.
                int flag = PrintTicket.PrintTextByPaperWidth(endPart.ToString(), 40, 60);
                
                // Polls once per second for up to 60 seconds while another call holds isPrint. If
                // the flag never clears, the loop ends without starting a print and the flag is
                // left to the call that holds it.
                for (int i = 0; i < 60; i++)
                {
                    //解决语音调用两个接受派送同方法导致打印两次问题
                    bool acquired = false;
                    // Claiming the flag inside the lock makes the check and the set one step. The
                    // print itself runs outside the lock, so other callers only wait in the
                    // polling loop.
                    lock (printLock)
                    {
                        if (!isPrint)
                        {
                            isPrint = true;
                            acquired = true;
                        }
                    }
                    if (acquired)
                    {
                        // A failing last text call skips BeginPrint altogether, releases the flag
                        // and reports the failure.
                        if (flag == 240)
                        {
                            // Type 0 prints forward with paper feed, per the declaration above.
                            // Only a return of 240 counts as success.
                            int printStatus = PrintTicket.BeginPrint(0);
                            if (printStatus == 240)
                            {
                                isPrint = false;
                                // After a successful print a second BeginPrint with type 8 is
                                // issued. Its result is not checked, and the method returns.
                                PrintTicket.BeginPrint(8);
                                return;
                            }
                            else
                            {
                                isPrint = false;
                                logger.Error("PrintTicket printTakeOutDeliverTicket：打印状态为:" + printStatus.ToString() + "," + flag.ToString());
                                // The error is logged with both the print status and the earlier
                                // text-call result before the user sees the dialog.
                                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                                return;
                            }
                        }
                        else
                        {
                            isPrint = false;
                            NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                            logger.Error("PrintTicket printTakeOutDeliverTicket 设置状态为:" + flag.ToString());
                            return;
                        }
                    }                 
                    else
                    {
                        // The flag is held by another call, so this caller sleeps one second and
                        // retries, up to 60 times.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // Reached only when all 60 attempts found isPrint set; the method name and
                // platform order ID are passed along.
                printerBusy("printTakeOutDeliverTicket", platformOrderId);

                #endregion
            }
            catch (Exception e)
            {
                // Clears the shared flag even if this call never set it, so a later ticket is not
                // kept waiting.
                isPrint = false;
                logger.Error("PrintTicket printTakeOutDeliverTicket catch:" + e.ToString());
            }
        }
    }
}
