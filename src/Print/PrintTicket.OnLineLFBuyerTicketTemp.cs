/*
 * Builds the customer copy of an online takeout order ticket as named text sections. It returns
 * null early when the small-ticket setting says to skip this copy. Otherwise it reads header
 * fields from the first order and builds the header, item table, charges and discounts, payment
 * line and bottom padding, storing each under a key in a dictionary. It then calls BeginPrint(8)
 * and OnLinePrintWaiMai with the order id, a platform code and the order's times. Any exception is
 * logged and also gives null, so a caller cannot tell a skipped ticket from a failed one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing.Printing;
using ThoughtWorks.QRCode.Codec;
using PosCommons.CommonMethod;
using PosCommons.Model.UserModel;
using System.Windows.Forms;
using NLog;

using Newtonsoft.Json.Linq;
using PosCommons.Model.Temp;
using static PosCommons.Print.PrintTicket;
using Newtonsoft.Json;
using System.Net.Cache;
using System.Diagnostics;

namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        /// <summary>
        /// 打印订单配送联
        /// </summary>
        public static Dictionary<string, Object> OnLinePrintLFTakeOutBuyerTicketTemp(List<OnLineTakeOutOrder> orderList, List<OnLineTakeOutOrderItemInfo> itemInfoList, List<OnLineTakeOutOrderDiscountInfo> discountInfoList, List<OnLineTakeOutOrderAmountInfo> amountInfoList, string sumMoney, string receivedMoney, string manualTakeOrdersStatus, string printSmallTicket, string barCode)
        {
            // Any failure below lands in the catch and returns null. This includes an empty
            // orderList or amountInfoList, a null name, or a price that cannot be parsed.
            try
            {
                // A setting containing either phrase suppresses this copy. It returns null, the
                // same value the catch gives on failure.
                if (printSmallTicket.Contains("只打印配送联") || printSmallTicket.Contains("不打印外卖单"))
                {
                    return null;
                }

                // Keys are added in this order: printHeader (a List<string>), then itemHeader,
                // itemBody, otherString, payString and bottomString (strings).
                Dictionary<string, Object> ticketParam = new Dictionary<string, Object>();
                // Every order field comes from element 0; any further orders in the list are not
                // read.
                string platform = orderList[0].platformType;
                string storeName = Model.UserModel.UserLoginModel.STORE_NAME;
                string orderIndex = orderList[0].orderIndex;
                string ptime = orderList[0].ptime;
                string ctime = orderList[0].ctime;
                string remark = orderList[0].remark;
                string userName = orderList[0].userName;
                string userMobil = orderList[0].userMobil;
                string userTelephone = orderList[0].userTelephone;
                string userAddress = orderList[0].userAddress;
                // Fixed text; it appears in parentheses on the payment line.
                string paymentType = "在线支付";
                // Not reassigned in this method, so unless platform is 口碑 the non-brand header
                // takes the isPhf branch.
                string orderType = "";
                string invoiceTitle = orderList[0].invoiceTitle;
                string invoiceTaxpayerId = orderList[0].invoiceTaxpayerId;
                string tableNum = orderList[0].tableNum;
                string deliveryTime = orderList[0].ptime;
                string orderKey = orderList[0].id;
                // Compared against the string "1" below.
                string isPhf = orderList[0].isPhf.ToString();

                List<string> printHeader = new List<string>();
                // For these brand codes, order index and platform share the "给客户" line. Other
                // brands get a plain label and a separate index line.
                if (brandName == "LF" || brandName == "CX" || brandName == "ABX")
                {
                    // Example: orderIndex "12" and platform "美团" give "  #12美团  给客户".
                    printHeader.Add("  #" + orderIndex + platform + "  给客户\r\n");
                    logger.Debug("在线打印给客户打印外卖序列号:" + orderIndex + "在线打印给客户打印外卖平台:" + platform);
                    printHeader.Add("  ------------------------------\r\n");
                }
                else
                {
                    printHeader.Add("  给客户\r\n");
                    printHeader.Add("  ------------------------------\r\n");
                    if (platform == "口碑")
                    {
                        printHeader.Add("  **  #" + orderIndex + platform + "外卖**\r\n");
                    }
                    else if (orderType != null && orderType != "")
                    {
                        if (orderType == "ZITI")
                        {
                            // These lines are not added to printHeader. They are passed to
                            // PrintTextByPaperWidth with their own width arguments.
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "堂食**" + "\r\n", 40, 60);
                            PrintTextByPaperWidth("  台号:" + tableNum + "\r\n", 40, 60);
                        }
                        else if (orderType == "WAIDAI")
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "自提**" + "\r\n", 40, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "**" + "\r\n", 40, 60);
                        }
                    }
                    else
                    {
                        // Only isPhf "1" adds the 拼好饭 marker; any other value prints just index
                        // and platform.
                        if (isPhf == "1")
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "外卖**拼好饭\r\n", 30, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  #" + orderIndex + platform + "\r\n", 30, 60);
                        }
                    }
                }
                // All header branches end with this store name, separator and time block.
                printHeader.Add("     *" + storeName + "*\r\n");
                printHeader.Add("   \r\n");
                printHeader.Add("  --------------------------------\r\n");
                printHeader.Add("  下单时间:" + ctime + "\r\n");
                // Print time is the local clock when the ticket is built, not an order time.
                printHeader.Add("  打印时间:" + (DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
                printHeader.Add("  打印模式:手动接单打印小票\r\n");
                printHeader.Add("  --------------------------------\r\n");
                ticketParam.Add("printHeader", printHeader); //头部信息key

                StringBuilder itemHeader = new StringBuilder();
                //订单标题
                itemHeader.Append("  ------------------------------\r\n");
                itemHeader.Append("  品名    数量/重量   金额  \r\n");
                itemHeader.Append("  ------------------------------\r\n");
                ticketParam.Add("itemHeader", itemHeader.ToString()); ////订单标题key>

                //商品信息，需for循环
                StringBuilder itemBody = new StringBuilder();
                // Each item produces a name block, then a quantity and amount line, then sub-item
                // lines when it is a combo.
                foreach (OnLineTakeOutOrderItemInfo itemInfo in itemInfoList)
                {
                    string itemName = itemInfo.itemName;
                    string unit = itemInfo.unit;

                    if (itemName.Length > 10)
                    {
                        // Emits 10-character chunks until at most 10 remain. A 23-character name
                        // gives two 10-character lines, then the last 3 characters plus unit.
                        for (; itemName.Length > 10; itemName = itemName.Substring(10))
                        {
                            itemBody.Append("  " + itemName.Substring(0, 10) + "\r\n");
                        }
                    }
                    // An empty name skips the name line and the 15-space indent, so the quantity
                    // starts at the left margin.
                    if (itemName.Length > 0)
                    {
                        itemBody.Append("  " + itemName + "  " + unit + "\r\n");
                        itemBody.Append("               ");
                    }

                    string quantity = StringUtil.toString(itemInfo.quantity);
                    // Quantity is right-aligned to width 3 before "*": "2" becomes "  *2", while
                    // "100" is written as "*100".
                    if (quantity.Length < 3)
                    {
                        for (int i = 0; i < (3 - quantity.Length); i++)
                        {
                            itemBody.Append(" ");
                        }
                        itemBody.Append("*").Append(quantity);

                    }
                    else
                    {
                        itemBody.Append("*").Append(quantity);
                    }
                    itemBody.Append("   ");

                    string price = (Convert.ToDouble(itemInfo.price) * (Convert.ToDouble(itemInfo.quantity))).ToString("F2");
                    if (price.Length < 4)
                    {
                        for (int i = 0; i < (4 - price.Length); i++)
                        {
                            itemBody.Append(" ");
                        }
                        itemBody.Append(price);

                    }
                    else
                    {
                        itemBody.Append(price);
                    }

                    itemBody.Append(" \r\n");

                    // Item type "1" carries a JSON array in details. Each entry's skuName, unit,
                    // quantity and price are printed with a four-space indent, using the same
                    // layout as the parent item.
                    if (itemInfo.itemType.ToString() == "1")
                    {
                        // If any entry lacks one of those keys, the JObject indexer returns null
                        // and ToString throws, so the whole method returns null.
                        List<JObject> jObjList = JsonConvert.DeserializeObject<List<JObject>>(itemInfo.details.ToString());
                        foreach (JObject itemInfo2 in jObjList)
                        {
                            string itemName2 = itemInfo2["skuName"].ToString();
                            string unit2 = itemInfo2["unit"].ToString();

                            if (itemName2.Length > 10)
                            {
                                for (; itemName2.Length > 10; itemName2 = itemName2.Substring(10))
                                {
                                    itemBody.Append("    " + itemName2.Substring(0, 10) + "\r\n");
                                }
                            }
                            if (itemName2.Length > 0)
                            {
                                itemBody.Append("    " + itemName2 + "  " + unit2 + "\r\n");
                                itemBody.Append("               ");
                            }

                            string quantity2 = StringUtil.toString(itemInfo2["quantity"].ToString());
                            if (quantity2.Length < 3)
                            {
                                for (int i = 0; i < (3 - quantity2.Length); i++)
                                {
                                    itemBody.Append(" ");
                                }
                                itemBody.Append("*").Append(quantity2);

                            }
                            else
                            {
                                itemBody.Append("*").Append(quantity2);
                            }
                            itemBody.Append("   ");

                            // Sub-item amount uses the same formula: 3.5 times 2 gives "7.00".
                            string price2 = (Convert.ToDouble(itemInfo2["price"].ToString()) * (Convert.ToDouble(itemInfo2["quantity"].ToString()))).ToString("F2");
                            if (price2.Length < 4)
                            {
                                for (int i = 0; i < (4 - price2.Length); i++)
                                {
                                    itemBody.Append(" ");
                                }
                                itemBody.Append(price2);

                            }
                            else
                            {
                                itemBody.Append(price2);
                            }

                            itemBody.Append(" \r\n");
                        }
                    }
                }
                // Parent and sub-item lines share this one string.
                ticketParam.Add("itemBody", itemBody.ToString()); //订单内容key

                StringBuilder otherString = new StringBuilder();
                otherString.Append("  --------------其它------------\r\n");
                // The delivery fee prints only when it is non-empty and not exactly "0",
                // right-aligned in 10 characters. A value such as "0.00" still prints.
                if (UtilValidate.isNotEmpty(amountInfoList[0].deliveryFee) && !"0".Equals(amountInfoList[0].deliveryFee))
                {
                    otherString.Append("  配送费       " + StringUtil.toString(amountInfoList[0].deliveryFee).PadLeft(10, ' ') + "\r\n");
                }

                if (UtilValidate.isNotEmpty(discountInfoList))
                {
                    foreach (OnLineTakeOutOrderDiscountInfo discontInfo in discountInfoList)
                    {
                        string discountTitle = discontInfo.discountName;
                        string discountValue = discontInfo.amount + "  ";
                        // Titles up to 15 characters stay on one bracketed line, and the amount
                        // follows on that same line. Titles of 16 to 40 characters break after the
                        // first 10. Titles of 31 characters or more end with a line break, so
                        // their amount goes on its own line.
                        if (!(discountTitle.Length > 15))
                        {
                            otherString.Append("[" + StringUtil.toString(discountTitle) + "]");
                        }
                        else if (discountTitle.Length > 15 && !(discountTitle.Length > 30))
                        {
                            string discountTmp = discountTitle;
                            string frontDiscountTitle = discountTmp.Substring(0, 10);
                            // Takes everything after the first 10 characters, so a 28-character
                            // title leaves 18 on the second line.
                            string lastDiscountTitle = discountTitle.Substring(10, discountTitle.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(frontDiscountTitle) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(lastDiscountTitle) + "]");
                        }
                        else if (discountTitle.Length > 30 && !(discountTitle.Length > 40))
                        {
                            string discountTmp = discountTitle;
                            string frontDiscountTitle = discountTmp.Substring(0, 10);
                            string frontDiscountTitle1 = discountTitle.Substring(10, discountTitle.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(frontDiscountTitle) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(frontDiscountTitle1) + "]" + "\r\n");
                        }
                        else
                        {
                            otherString.Append("[" + StringUtil.toString(discountTitle) + "]" + "\r\n");
                        }

                        // The amount gets two trailing spaces and is then left-padded to 5. Amount
                        // "5" becomes "  5  ", so title 满30减5 prints "[满30减5]  5  ".
                        otherString.Append(StringUtil.toString(discountValue).PadLeft(5, ' ') + "\r\n");
                    }
                }
                // The total discount is printed as stored, without reformatting.
                otherString.Append("  优惠合计:          " + amountInfoList[0].discountAmount + "\r\n");
                otherString.Append("  ****************************\r\n");
                ticketParam.Add("otherString", otherString.ToString());

                StringBuilder payString = new StringBuilder();
                ///计算总金额
                string title0 = "商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                if (title0.Length < 10)
                {
                    for (int i = 0; i < (10 - title0.Length); i++)
                    {
                        payString.Append(" ");
                    }
                }
                payString.Append(title0 + "\r\n");

                StringBuilder title = new StringBuilder("(" + paymentType + ")" + StringUtil.toString(amountInfoList[0].actualAmount));
                if (title.Length < 12)
                {
                    for (int i = 0; i < (12 - title0.Length); i++)
                    {
                        payString.Append(" ");
                    }
                }
                // The payment type and actual amount end the line, for example "(在线支付)58.00元".
                payString.Append("(" + paymentType + ")");

                // 总金额
                payString.Append(StringUtil.toString(amountInfoList[0].actualAmount) + "元\r\n");
                // ToString captures the text now, so later appends to payString do not change this
                // dictionary entry.
                ticketParam.Add("payString", payString.ToString());

                StringBuilder bottomString = new StringBuilder();
                // Six blank lines give feed space at the end of the ticket.
                bottomString.Append(" \r\n");
                bottomString.Append(" \r\n");
                bottomString.Append(" \r\n");
                bottomString.Append(" \r\n");
                bottomString.Append(" \r\n");
                bottomString.Append(" \r\n");
                // The barcode block runs only when barCode is exactly "打印", both DLL version
                // strings are non-empty and equal, and the version matches one listed.
                if (barCode == "打印")
                {
                    if (!string.IsNullOrEmpty(Model.UserModel.AttrationItem.cDllVersion) && !string.IsNullOrEmpty(Model.UserModel.AttrationItem.posDllVersion))
                    {
                        if (Model.UserModel.AttrationItem.cDllVersion == Model.UserModel.AttrationItem.posDllVersion)
                        {
                            if (Model.UserModel.AttrationItem.posDllVersion == "1.0.1.42" || Model.UserModel.AttrationItem.posDllVersion == "1.0.1.42_REL" || Model.UserModel.AttrationItem.posDllVersion == "2.0.1.1" || Model.UserModel.AttrationItem.posDllVersion == "2.0.1.1_REL" || Model.UserModel.AttrationItem.posDllVersion == "3, 0, 0, 22" || Model.UserModel.AttrationItem.posDllVersion == "3, 0, 0, 22_REL" || Model.UserModel.AttrationItem.posDllVersion == "1.0.0.2" || Model.UserModel.AttrationItem.posDllVersion == "1.0.0.2_REL" || Model.UserModel.AttrationItem.posDllVersion == "10.20.6.9" || Model.UserModel.AttrationItem.posDllVersion == "10.20.6.9_REL" || Model.UserModel.AttrationItem.posDllVersion == "1.0.1.41" || Model.UserModel.AttrationItem.posDllVersion == "1.0.1.41_REL")
                            {
                                payString.Append(" \r\n");
                                // The payment text, plus a blank line, is sent through
                                // PrintTextByPaperWidth here, separately from the dictionary.
                                PrintTextByPaperWidth(payString.ToString(), 24, 60);
                                // Passes the "zy\\TAKE" string and the order id to
                                // doNotPrintTakeBarCode.
                                doNotPrintTakeBarCode("zy\\TAKE", (orderList[0].id).ToString());
                                payString.Append(" \r\n");
                                payString.Append("  " + (orderList[0].id).ToString());
                            }

                        }
                    }
                }
                // Even when the barcode block runs, this entry holds only the six blank lines.
                ticketParam.Add("bottomString", bottomString.ToString());

                // Called after every section is in the dictionary and before the platform mapping.
                BeginPrint(8);
                // Maps the display platform name to a code by substring; the first matching test
                // wins. A name that matches none is passed through unchanged.
                if (platform.Contains("饿了么"))
                {
                    platform = "eleme";
                }
                else if (platform.Contains("美团"))
                {
                    platform = "meituan";

                }
                else if (platform.Contains("小程序"))
                {
                    platform = "qimai";
                }
                else if (platform.Contains("京东"))
                {
                    platform = "jdhome";
                }
                else if (platform.Contains("抖音"))
                {
                    platform = "douyin";
                }
                // Uses the mapped code, while the header text built above keeps the original
                // display name.
                OnLinePrintWaiMai((orderList[0].id).ToString(), platform, orderList[0].ctime, orderList[0].ptime);

                // Callers receive the sections even though printing was already started by the
                // calls above.
                return ticketParam;
            }
            catch (Exception ex)
            {
                // The full exception, including its stack trace, is written to the error log.
                logger.Error("PrintTicket printTakeOutBuyerTicketTemp catch:" + ex.ToString());
                return null;
            }
        }
    }
}
