/*
 * Builds the text sections of two temporary takeaway tickets from an online order: a delivery copy
 * and a customer copy, each returned as a dictionary of named sections. Both methods read only the
 * first element of the order and amount lists. They wrap long texts into fixed-width lines with a
 * two-space indent and right-align quantities and line totals with spaces. Once the dictionary is
 * filled, each calls BeginPrint(8), maps the platform's display name to a short code and passes
 * the order id, code and times to OnLinePrintWaiMai. A null result means either the ticket setting
 * suppressed that copy or an exception was caught and logged.
 */
using Newtonsoft.Json.Linq;
using PosCommons.CommonMethod;
using PosCommons.Model.Temp;
using PosCommons.Model.UserModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        #region 外卖打印单

        /// <summary>
        /// 送货联临时打印
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, Object> OnLinePrintLFTakeOutDeliverTicketTemp(List<OnLineTakeOutOrder> orderList, List<OnLineTakeOutOrderItemInfo> itemInfoList,
            List<OnLineTakeOutOrderDiscountInfo> discountInfoList, List<OnLineTakeOutOrderAmountInfo> amountInfoList,
            string sumMoney, string receivedMoney, string manualTakeOrdersStatus, string printSmallTicket, string barCode)
        {
            // Produces the delivery copy. The whole body runs inside one try, so any failure is
            // logged and turned into a null result instead of reaching the caller. Such failures
            // include an empty orderList or amountInfoList, a null address and a non-numeric
            // price.
            try
            {
                // The printSmallTicket setting is matched by substring: the delivery copy is
                // skipped when it asks for the customer copy only or for no takeaway tickets at
                // all. A null setting throws here and also ends in the catch, returning null.
                if (printSmallTicket.Contains("只打印客户联") || printSmallTicket.Contains("不打印外卖单"))
                {
                    // Returning here, before any section is built, also means BeginPrint and
                    // OnLinePrintWaiMai are not called for a suppressed copy.
                    return null;
                }

                // Maps section name to content. printHeader holds a List<string> and every other
                // section holds a single string, so a consumer must cast per key.
                Dictionary<string, Object> maps = new Dictionary<string, Object>();
                //配送平台
                string platformType = orderList[0].platformType;
                //门店名称
                string storeName = UserLoginModel.STORE_NAME;
                //序列号
                string indexOrder = orderList[0].orderIndex;
                //期望送达时间
                string ptime = orderList[0].ptime;
                //下单时间
                string ctime = orderList[0].ctime;
                //备注
                string all_remark = orderList[0].remark;
                //C端用户 常去门店==收藏门店名称
                string favoriteStoreName = "";
                //买家名称
                string buyerName = orderList[0].userName;
                //用户手机号
                string userMobile = orderList[0].userMobil;
                //用户电话
                string userPhone = orderList[0].userTelephone;
                //用户地址
                string detailAddress = orderList[0].userAddress;
                //付款方式==订单支付方式
                string paymentTypeStr = "在线支付";
                //配送方式
                string otype = "";
                // Only orderList[0] is read; any further orders in the list are ignored by this
                // method.
                string invoiceTitle = orderList[0].invoiceTitle;
                string invoiceTaxpayerId = orderList[0].invoiceTaxpayerId;
                string tableNum = orderList[0].tableNum;
                // Same value as ptime; it decides below whether the ticket asks for immediate
                // delivery or shows a target time.
                string takePlanTime = orderList[0].ptime;
                string id = orderList[0].id;
                // isPhf is compared as text, so only a value whose ToString is exactly "1" selects
                // the group-order header wording below.
                string isPhfOrder = orderList[0].isPhf.ToString();

                //拼接备注
                StringBuilder remarkSbl = new StringBuilder();

                if (!String.IsNullOrEmpty(favoriteStoreName))
                {
                    favoriteStoreName = "收藏门店:" + favoriteStoreName;
                    remarkSbl.Append("  " + favoriteStoreName + "\r\n");
                }

                // With no remark, a bare label line plus a blank line is still printed, so the
                // remark block never disappears from the ticket.
                if (String.IsNullOrEmpty(all_remark))
                {
                    all_remark = "备注:" + "\r\n";
                    remarkSbl.Append("  " + all_remark + "\r\n");
                }
                else
                {
                    // The label is prefixed before measuring, so it counts toward the
                    // ten-character lines. Example: a 20-character remark gives a 23-character
                    // string; 23/10 = 2 with remainder 3, so three lines of 10, 10 and 3
                    // characters.
                    all_remark = "备注:" + all_remark;

                    //备注内容  按10位 分行
                    int remarkNum = all_remark.Length / 10;
                    if ((all_remark.Length % 10) > 0)
                    {
                        remarkNum += 1;
                    }
                    for (int i = 0; i < remarkNum; i++)
                    {
                        // Skip and Take never run past the end, so the last chunk is simply
                        // shorter. Each chunk gets the two-space indent and its own CRLF.
                        remarkSbl.Append("  " + new string(all_remark.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }

                }

                // Invoice title and taxpayer id are added to the same block only when present,
                // using the same ten-character wrapping as the remark.
                if (String.IsNullOrEmpty(invoiceTitle))
                {
                }
                else
                {
                    // Line breaks are stripped after the label is added, so an embedded newline
                    // cannot break the fixed-width layout; the remark itself gets no such
                    // stripping.
                    invoiceTitle = "发票:" + invoiceTitle;
                    //将发票信息中的回车替换为""
                    invoiceTitle = Regex.Replace(invoiceTitle, @"[\r\n]", "");
                    //发票内容  按10位 分行
                    int remarkNum = invoiceTitle.Length / 10;
                    if ((invoiceTitle.Length % 10) > 0)
                    {
                        remarkNum += 1;
                    }
                    for (int i = 0; i < remarkNum; i++)
                    {
                        remarkSbl.Append("  " + new string(invoiceTitle.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }

                }

                if (String.IsNullOrEmpty(invoiceTaxpayerId))
                {
                }
                else
                {
                    // Same treatment as the invoice title: label first, line breaks removed, then
                    // cut into ten-character lines appended to the remark block.
                    invoiceTaxpayerId = "税号:" + invoiceTaxpayerId;
                    //将发票信息中的回车替换为""
                    invoiceTaxpayerId = Regex.Replace(invoiceTaxpayerId, @"[\r\n]", "");
                    //税号内容  按10位 分行
                    int remarkNum = invoiceTaxpayerId.Length / 10;
                    if ((invoiceTaxpayerId.Length % 10) > 0)
                    {
                        remarkNum += 1;
                    }
                    for (int i = 0; i < remarkNum; i++)
                    {
                        remarkSbl.Append("  " + new string(invoiceTaxpayerId.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }

                // Header lines are collected in print order; the remark block is added as the last
                // element, after the print-mode line.
                List<String> printHeader = new List<string>();
                // For these three brandName values, the order index, platform name and delivery
                // tag share one line and the header is logged. Other brands get the tag on a
                // separate line, followed by platform-specific wording.
                if (brandName == "LF" || brandName == "CX" || brandName == "ABX")
                {
                    printHeader.Add("  #" + indexOrder + platformType + "  给配送\r\n");

                    logger.Debug("在线打印给配送打印外卖序列号:" + indexOrder + "在线打印给配送打印外卖平台:" + platformType);

                    printHeader.Add("  ------------------------------\r\n");
                }
                else
                {
                    printHeader.Add("  给配送");
                    printHeader.Add("  ------------------------------\r\n");
                    // For other brands, only the platform match adds a line to printHeader. The
                    // remaining branches send their text straight to PrintTextByPaperWidth with 40
                    // and 60 as arguments rather than storing it in the dictionary.
                    if (platformType == "口碑")
                    {
                        printHeader.Add("  **  #" + indexOrder + platformType + "点餐**\r\n");
                    }
                    else if (otype != null && otype != "")
                    {
                        if (otype == "ZITI")
                        {
                            PrintTextByPaperWidth("  **  #" + indexOrder + platformType + "堂食**\r\n", 10 * 4, 60);
                            PrintTextByPaperWidth("  台号:" + tableNum + "\r\n", 10 * 4, 60);
                        }
                        else if (otype == "WAIDAI")
                        {
                            PrintTextByPaperWidth("  **  #" + indexOrder + platformType + "自提**\r\n", 10 * 4, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  **  #" + indexOrder + platformType + "**\r\n", 10 * 4, 60);
                        }
                    }
                    else
                    {
                        // Without a delivery mode, the group-order flag picks between the two
                        // order-number lines.
                        if (isPhfOrder == "1")
                        {
                            PrintTextByPaperWidth("  **  #" + indexOrder + platformType + "外卖**拼好饭\r\n", 10 * 4, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  #" + indexOrder + platformType + "\r\n", 10 * 4, 60);
                        }


                    }
                }
                // The store name comes from the logged-in session via UserLoginModel, not from the
                // order.
                printHeader.Add("     *" + storeName + "*\r\n");
                printHeader.Add("   \r\n");
                // An empty planned time prints an immediate-delivery line followed by a blank
                // line. Otherwise the time sits on its own line between two label lines.
                if (String.IsNullOrEmpty(takePlanTime))
                {

                    printHeader.Add("  期望立即送达！\r\n");
                    printHeader.Add("\r\n");
                }
                else
                {
                    printHeader.Add("  期望于\r\n");
                    printHeader.Add("    " + takePlanTime + "\r\n");
                    printHeader.Add("                 送达\r\n");
                }

                printHeader.Add("  ------------------------------\r\n");
                // The creation time is printed exactly as stored on the order, with no
                // reformatting.
                printHeader.Add("  下单时间:" + ctime + "\r\n");
                // The print time is taken from the local clock when the ticket is built.
                printHeader.Add("  打印时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
                printHeader.Add("  打印模式:手动接单打印小票\r\n");
                printHeader.Add("  ------------------------------\r\n");
                // Added as a single element that may hold several lines, each ending in CRLF.
                printHeader.Add(remarkSbl.ToString());
                maps.Add("printHeader", printHeader);

                //买家信息
                StringBuilder buyerString = new StringBuilder();
                // The buyer block uses a shorter separator than the other sections.
                buyerString.Append("  ----------------------\r\n");

                // Line breaks are removed before wrapping so the 13-character chunks line up. A
                // null address makes Regex.Replace throw, which lands in the catch and returns
                // null for the whole ticket.
                detailAddress = Regex.Replace(detailAddress, @"[\n\r]", "");
                // Example: a 30-character address prints chunks of 13 and 13 and leaves 4 for the
                // final line. A 26-character address prints one chunk in the loop and the
                // remaining 13 on the final line, since the loop stops once 13 or fewer are left.
                if (detailAddress.Length > 13)
                {
                    while (detailAddress.Length > 13)
                    {
                        buyerString.Append("  " + detailAddress.Substring(0, 13) + "\r\n");
                        detailAddress = detailAddress.Substring(13);
                    }
                }
                if (detailAddress.Length > 0)
                {
                    buyerString.Append("  " + detailAddress + "\r\n");
                }

                // Mobile, phone and name each get their own line even when empty, so the buyer
                // block keeps a fixed shape.
                buyerString.Append("  " + userMobile + "\r\n");
                buyerString.Append("  " + userPhone + "\r\n");
                buyerString.Append("  " + buyerName + "\r\n");
                buyerString.Append("  ----------------------\r\n");
                maps.Add("buyerString", buyerString.ToString());

                //商品信息 name
                StringBuilder itemHeader = new StringBuilder();
                itemHeader.Append("  ------------------------------\r\n");
                // The column headings are spaced by hand to sit above the padded quantity and
                // total fields of the item rows.
                itemHeader.Append("  品名    数量/重量   金额  \r\n");
                itemHeader.Append("  ------------------------------\r\n");
                maps.Add("itemHeader", itemHeader.ToString());

                StringBuilder itemBody = new StringBuilder();
                // Each item prints its name wrapped at ten characters, with the last chunk
                // followed by the unit. Then comes a 15-space indent, the padded quantity behind a
                // star, and the padded line total. A null item name throws and empties the whole
                // result.
                foreach (OnLineTakeOutOrderItemInfo item in itemInfoList)
                {
                    string skuName = item.itemName;
                    string unit = item.unit;

                    // Example: a 23-character name gives chunks of 10 and 10 in the loop, then a
                    // last line of 3 characters plus the unit. A name of exactly 10 characters
                    // goes straight to the final line.
                    if (skuName.Length > 10)
                    {
                        while (skuName.Length > 10)
                        {
                            itemBody.Append("  " + skuName.Substring(0, 10) + "\r\n");
                            skuName = skuName.Substring(10);
                        }
                    }
                    // An empty name prints neither a name line nor the 15-space indent, so the
                    // quantity starts at the left edge of the row.
                    if (skuName.Length > 0)
                    {
                        itemBody.Append("  " + skuName + "  " + unit + "\r\n");
                        itemBody.Append("               ");
                    }
                    //数量 不够3位补空格
                    string quantity = StringUtil.toString(item.quantity);//3-3   9-3   10-4  100-5  100-6   1000-7   10000-8
                    // Quantities shorter than three characters are left-padded to three before the
                    // star, so "2" becomes two spaces then "*2". Longer quantities are appended as
                    // they are and push the total further right.
                    if (quantity.Length < 3)
                    {
                        for (int j = 0; j < 3 - quantity.Length; j++)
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

                    // The line total is recomputed as price times quantity with two decimals, not
                    // read from the order. Example: price 3.5 and quantity 2 give "7.00", already
                    // four characters, so no padding is added.
                    string itemValue = (Convert.ToDouble(item.price) * Convert.ToDouble(item.quantity)).ToString("F2");
                    if (itemValue.Length < 4)
                    {
                        for (int j = 0; j < 4 - itemValue.Length; j++)
                        {
                            itemBody.Append(" ");
                        }
                        itemBody.Append(itemValue);
                    }
                    else
                    {
                        itemBody.Append(itemValue);
                    }
                    itemBody.Append(" \r\n");

                    // Items whose itemType reads "1" carry a JSON array in details. Each element
                    // is printed as a sub-line indented by four spaces instead of two, with the
                    // same name wrapping and column padding as a main item.
                    if (item.itemType.ToString() == "1")
                    {
                        // If an element lacks skuName, unit, quantity or price, the indexer
                        // returns null and the following ToString throws. The whole ticket then
                        // drops to the catch.
                        List<JObject> detailParams2 = JsonConvert.DeserializeObject<List<JObject>>(item.details.ToString());
                        foreach (JObject detailParam in detailParams2)
                        {
                            string detailskuName = ((JObject)detailParam)["skuName"].ToString();
                            string detailunit = ((JObject)detailParam)["unit"].ToString();
                            if (detailskuName.Length > 10)
                            {
                                while (detailskuName.Length > 10)
                                {
                                    itemBody.Append("    " + detailskuName.Substring(0, 10) + "\r\n");
                                    detailskuName = detailskuName.Substring(10);
                                }
                            }
                            if (detailskuName.Length > 0)
                            {
                                // The sub-item unit follows the last chunk of its name, as for a
                                // main item, and the 15-space indent opens its number row.
                                itemBody.Append("    " + detailskuName + "  " + detailunit + "\r\n");
                                itemBody.Append("               ");
                            }
                            //数量 不够3位补空格
                            string detailquantity = StringUtil.toString(((JObject)detailParam)["quantity"].ToString());//3-3   9-3   10-4  100-5  100-6   1000-7   10000-8
                            if (detailquantity.Length < 3)
                            {
                                for (int j = 0; j < 3 - detailquantity.Length; j++)
                                {
                                    itemBody.Append(" ");
                                }
                                itemBody.Append("*").Append(detailquantity);
                            }
                            else
                            {
                                itemBody.Append("*").Append(detailquantity);
                            }
                            itemBody.Append("   ");

                            // Sub-line totals are likewise price times quantity, each parsed from
                            // the text of its JSON value.
                            string detailitemValue = (Convert.ToDouble(((JObject)detailParam)["price"].ToString()) * Convert.ToDouble(((JObject)detailParam)["quantity"].ToString())).ToString("F2");
                            if (detailitemValue.Length < 4)
                            {
                                for (int j = 0; j < 4 - detailitemValue.Length; j++)
                                {
                                    itemBody.Append(" ");
                                }
                                itemBody.Append(detailitemValue);
                            }
                            else
                            {
                                itemBody.Append(detailitemValue);
                            }
                            itemBody.Append(" \r\n");
                        }

                    }

                }

                // All main and sub-item rows form one string; each row ends with a space and CRLF.
                maps.Add("itemBody", itemBody.ToString());

                StringBuilder otherString = new StringBuilder();
                // This section collects the delivery fee, each discount and the discount total.
                otherString.Append("  -------------其它-----------\r\n");
                //配送费为0时不打印
                if (UtilValidate.isNotEmpty(amountInfoList[0].deliveryFee) && !"0".Equals(amountInfoList[0].deliveryFee))
                {
                    // The fee is skipped only when empty or exactly the text "0"; a value such as
                    // "0.00" still prints. It is right-aligned in a ten-character field after the
                    // label.
                    otherString.Append("  配送费       " + StringUtil.toString(amountInfoList[0].deliveryFee).PadLeft(10, ' ') + "\r\n");
                }

                //商品列表优惠
                if (UtilValidate.isNotEmpty(discountInfoList))
                {
                    // Each discount prints its bracketed name, then its amount. How the name is
                    // split decides whether the amount shares the name's last line.
                    foreach (OnLineTakeOutOrderDiscountInfo od in discountInfoList)
                    {
                        string discountName = od.discountName;
                        string discountAmount = od.amount + "  ";
                        // Names of up to 15 characters print as one bracketed piece without a line
                        // break, so the amount lands on the same line.
                        if (discountName.Length <= 15)
                        {
                            otherString.Append("[" + StringUtil.toString(discountName) + "]");
                        }
                        else if (discountName.Length > 15 && discountName.Length <= 30)
                        {
                            // For 16 to 30 characters, the first ten go on one line and the rest
                            // on the next. That line closes with a bracket but no break, so the
                            // amount follows on it. Example: a 20-character name splits into 10
                            // and 10.
                            string code = discountName;
                            string firstString = code.Substring(0, 10);
                            string lastString = discountName.Substring(10, discountName.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(firstString) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(lastString) + "]");
                        }
                        else if (discountName.Length > 30 && discountName.Length <= 40)
                        {
                            // For 31 to 40 characters, the name gets the same ten-character split.
                            // The bracket is followed by a break, so the 21 to 30 remaining
                            // characters fill one line and the amount gets its own line.
                            string code = discountName;
                            string firstString = code.Substring(0, 10);
                            string lastString = discountName.Substring(10, discountName.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(firstString) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(lastString) + "]\r\n");
                        }
                        else
                        {
                            // Names over 40 characters are not split; the whole name is on one
                            // line and the amount goes on the next.
                            otherString.Append("[" + StringUtil.toString(discountName) + "]" + "\r\n");
                        }
                        // Two spaces are appended to the amount before PadLeft(5). A one-character
                        // amount such as "3" becomes "  3  ", and any amount of three or more
                        // characters gets no left padding.
                        otherString.Append(StringUtil.toString(discountAmount).PadLeft(5, ' ') + "\r\n");
                    }
                }

                // The discount total is taken from amountInfoList[0].discountAmount as stored, not
                // summed from the discount rows above.
                otherString.Append("  优惠合计:          " + amountInfoList[0].discountAmount + "\r\n");
                otherString.Append("  ***************************\r\n");
                maps.Add("otherString", otherString.ToString());

                // 结账打印  行高
                StringBuilder payString = new StringBuilder();
                // sumMoney is parsed and re-formatted with two decimals; a non-numeric value
                // throws and returns null. Example: "5" gives a 9-character string and one leading
                // space, while "12.5" gives 10 characters and none.
                string otherValue = "商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                if (otherValue.Length < 10)
                {
                    for (int j = 0; j < 10 - otherValue.Length; j++)
                    {
                        payString.Append(" ");
                    }
                }
                payString.Append(otherValue + "\r\n");
                StringBuilder subPaymentTypeString = new StringBuilder("(" + paymentTypeStr + ")" + StringUtil.toString(amountInfoList[0].actualAmount));
                if (subPaymentTypeString.Length < 12)
                {
                    for (int j = 0; j < 12 - otherValue.Length; j++)
                    {
                        payString.Append(" ");
                    }
                }

                // The payment line shows the fixed online-payment label in parentheses, followed
                // by actualAmount and the yuan sign.
                payString.Append("(" + paymentTypeStr + ")");
                payString.Append(StringUtil.toString(amountInfoList[0].actualAmount) + "元\r\n");

                // Two blank lines close the payment block.
                payString.Append(" \r\n");
                payString.Append(" \r\n");

                //条形码打印
                if (barCode == "打印")
                {
                    // The barcode steps run only when barCode is exactly the print keyword and
                    // both version strings are set. The two strings must also be equal and match
                    // one of the listed values. In every other case the ticket is built without a
                    // barcode.
                    if (!string.IsNullOrEmpty(AttrationItem.cDllVersion) && //c#编的dll版本
                            !string.IsNullOrEmpty(AttrationItem.posDllVersion))//pos端dll版
                    {
                        if (AttrationItem.cDllVersion == AttrationItem.posDllVersion &&
                                (AttrationItem.posDllVersion == "1.0.1.42" ||
                                        AttrationItem.posDllVersion == "1.0.1.42_REL" ||
                                        AttrationItem.posDllVersion == "2.0.1.1" ||
                                        AttrationItem.posDllVersion == "2.0.1.1_REL" ||
                                        AttrationItem.posDllVersion == "3, 0, 0, 22" ||
                                        AttrationItem.posDllVersion == "3, 0, 0, 22_REL" ||
                                        AttrationItem.posDllVersion == "1.0.0.2" ||
                                        AttrationItem.posDllVersion == "1.0.0.2_REL" ||
                                        AttrationItem.posDllVersion == "10.20.6.9" ||
                                        AttrationItem.posDllVersion == "10.20.6.9_REL" ||
                                        AttrationItem.posDllVersion == "1.0.1.41" ||
                                        AttrationItem.posDllVersion == "1.0.1.41_REL"))
                        {
                            // In this branch, the payment text built so far goes to
                            // PrintTextByPaperWidth with 24 and 60. Next, doNotPrintTakeBarCode
                            // receives a path-like prefix and the order id. Finally, the order id
                            // is appended to payString as plain text.
                            payString.Append(" \r\n");
                            PrintTextByPaperWidth(payString.ToString(), 24, 60);
                            doNotPrintTakeBarCode("zy\\TAKE", orderList[0].id.ToString());
                            payString.Append(" \r\n");
                            payString.Append("  " + orderList[0].id.ToString());
                        }
                    }
                }

                // Stored after the barcode branch, so in this copy the extra blank lines and order
                // id are part of the returned payString.
                maps.Add("payString", payString.ToString());

                // All six delivery sections are already in the dictionary when BeginPrint(8) is
                // called.
                BeginPrint(8);

                // The platform's display name is reduced to a short code by substring match,
                // checked in this order; a name matching none of them passes on unchanged. The
                // header lines keep the original name, so only the following call sees the code.
                if (platformType.Contains("饿了么"))
                {
                    platformType = "eleme";
                }
                else if (platformType.Contains("美团"))
                {
                    platformType = "meituan";
                }
                else if (platformType.Contains("小程序"))
                {
                    platformType = "qimai";
                }
                else if (platformType.Contains("京东"))
                {
                    platformType = "jdhome";
                }
                else if (platformType.Contains("抖音"))
                {
                    platformType = "douyin";
                }


                // Receives the order id, platform code and the order's creation and planned times.
                // If this call throws, the catch returns null even though every section was
                // complete.
                OnLinePrintWaiMai(orderList[0].id.ToString(), platformType, orderList[0].ctime, orderList[0].ptime);
                return maps;
            }
            catch (Exception e)
            {
                // Logs the full exception text. The caller gets the same null as when the setting
                // suppresses the copy.
                logger.Error("PrintTicket printTakeOutDeliverTicketTemp catch:" + e.ToString());
                return null;
            }

        }

        /// <summary>
        /// 客户联临时打印
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, Object> OnLinePrintTakeOutBuyerTicketTemp(List<OnLineTakeOutOrder> orderList, List<OnLineTakeOutOrderItemInfo> itemInfoList,
            List<OnLineTakeOutOrderDiscountInfo> discountInfoList, List<OnLineTakeOutOrderAmountInfo> amountInfoList,
            string sumMoney, string receivedMoney, string manualTakeOrdersStatus, string printSmallTicket, string barCode)
        {
            // Produces the customer copy with the same inputs, structure and error handling as the
            // delivery copy. It has no remark, invoice, planned-time or buyer block. It uses wider
            // padding for quantities, totals and the payment lines, and it returns an extra
            // bottomString section.
            try
            {
                // The customer copy is skipped when the setting asks for the delivery copy only or
                // for no takeaway tickets.
                if (printSmallTicket.Contains("只打印配送联") || printSmallTicket.Contains("不打印外卖单"))
                {
                    // As on the delivery copy, a suppressed ticket never reaches BeginPrint or
                    // OnLinePrintWaiMai.
                    return null;
                }

                Dictionary<string, Object> maps = new Dictionary<string, Object>();
                //配送平台
                string platformType = orderList[0].platformType;
                //门店名称
                string storeName = UserLoginModel.STORE_NAME;
                //序列号
                string indexOrder = orderList[0].orderIndex;
                //期望送达时间
                string ptime = orderList[0].ptime;
                //下单时间
                string ctime = orderList[0].ctime;
                //备注
                string all_remark = orderList[0].remark;
                //买家名称
                string buyerName = orderList[0].userName;
                //用户手机号
                string userMobile = orderList[0].userMobil;
                //用户电话
                string userPhone = orderList[0].userTelephone;
                //用户地址
                string detailAddress = orderList[0].userAddress;
                //付款方式==订单支付方式
                string paymentTypeStr = "在线支付";
                //配送方式
                string otype = "";
                string invoiceTitle = orderList[0].invoiceTitle;
                string invoiceTaxpayerId = orderList[0].invoiceTaxpayerId;
                string tableNum = orderList[0].tableNum;
                string takePlanTime = orderList[0].ptime;
                string id = orderList[0].id;
                string isPhfOrder = orderList[0].isPhf.ToString();

                List<String> printHeader = new List<string>();
                // Same brand switch as the delivery copy, but the tag marks the copy for the
                // customer.
                if (brandName == "LF" || brandName == "CX" || brandName == "ABX")
                {
                    printHeader.Add("  #" + indexOrder + platformType + "  给客户\r\n");

                    logger.Debug("在线打印给客户打印外卖序列号:" + indexOrder + "在线打印给客户打印外卖平台:" + platformType);

                    printHeader.Add("  ------------------------------\r\n");
                }
                else
                {
                    printHeader.Add("  给客户\r\n");
                    printHeader.Add("  ------------------------------\r\n");
                    // For this platform the customer copy uses takeaway wording, where the
                    // delivery copy uses ordering wording.
                    if (platformType == "口碑")
                    {
                        printHeader.Add("  **  #" + indexOrder + platformType + "外卖**\r\n");
                    }
                    else if (otype != null && otype != "")
                    {
                        if (otype == "ZITI")
                        {
                            PrintTextByPaperWidth("  **  #" + indexOrder + platformType + "堂食**\r\n", 10 * 4, 60);
                            PrintTextByPaperWidth("  台号:" + tableNum + "\r\n", 10 * 4, 60);
                        }
                        else if (otype == "WAIDAI")
                        {
                            PrintTextByPaperWidth("  **  #" + indexOrder + platformType + "自提**\r\n", 10 * 4, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  **  #" + indexOrder + platformType + "**\r\n", 10 * 4, 60);
                        }
                    }
                    else
                    {
                        // The group-order and plain order-number lines pass 30 rather than 40 as
                        // the second argument to PrintTextByPaperWidth.
                        if (isPhfOrder == "1")
                        {
                            PrintTextByPaperWidth("  **  #" + indexOrder + platformType + "外卖**拼好饭\r\n", 10 * 3, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  #" + indexOrder + platformType + "\r\n", 10 * 3, 60);
                        }

                    }
                }
                //小票抬头+门店名称
                printHeader.Add("     *" + storeName + "*\r\n");
                // The header goes straight from the store name to the order and print times, with
                // no delivery-time lines.
                printHeader.Add("   \r\n");
                printHeader.Add("  --------------------------------\r\n");
                printHeader.Add("  下单时间:" + ctime + "\r\n");
                printHeader.Add("  打印时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
                printHeader.Add("  打印模式:手动接单打印小票\r\n");
                printHeader.Add("  --------------------------------\r\n");
                // printHeader ends at the separator, with no remark element after it.
                maps.Add("printHeader", printHeader);

                //商品信息 name
                StringBuilder itemHeader = new StringBuilder();
                itemHeader.Append("  ------------------------------\r\n");
                // The headings are shifted right to sit above the wider six-character quantity and
                // eight-character total fields.
                itemHeader.Append("      品名    数量/重量      金额  \r\n");
                itemHeader.Append("  ------------------------------\r\n");
                maps.Add("itemHeader", itemHeader.ToString());

                StringBuilder itemBody = new StringBuilder();
                // Item rows follow the delivery copy's wrapping rules of ten characters per name
                // line and a 15-space indent; only the padding widths differ.
                foreach (OnLineTakeOutOrderItemInfo item in itemInfoList)
                {
                    string skuName = item.itemName;
                    string unit = item.unit;

                    if (skuName.Length > 10)
                    {
                        while (skuName.Length > 10)
                        {
                            itemBody.Append("  " + skuName.Substring(0, 10) + "\r\n");
                            skuName = skuName.Substring(10);
                        }
                    }
                    if (skuName.Length > 0)
                    {
                        itemBody.Append("  " + skuName + "  " + unit + "\r\n");
                        itemBody.Append("               ");
                    }
                    //数量 不够6位补空格
                    string quantity = StringUtil.toString(item.quantity);
                    // Quantities are padded to six characters before the star, so "2" gets five
                    // spaces and "12" gets four.
                    if (quantity.Length < 6)
                    {
                        for (int j = 0; j < 6 - quantity.Length; j++)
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

                    string itemValue = (Convert.ToDouble(item.price) * Convert.ToDouble(item.quantity)).ToString("F2");
                    // Totals are padded to eight characters, so "7.00" gets four leading spaces
                    // and "123.45" gets two.
                    if (itemValue.Length < 8)
                    {
                        for (int j = 0; j < 8 - itemValue.Length; j++)
                        {
                            itemBody.Append(" ");
                        }
                        itemBody.Append(itemValue);
                    }
                    else
                    {
                        itemBody.Append(itemValue);
                    }
                    itemBody.Append(" \r\n");

                    if (item.itemType.ToString() == "1")
                    {
                        // Combo sub-lines use the same JSON fields and four-space indent as on the
                        // delivery copy, with the wider padding. A missing key again fails the
                        // whole ticket.
                        List<JObject> detailParams2 = JsonConvert.DeserializeObject<List<JObject>>(item.details.ToString());
                        foreach (JObject detailParam in detailParams2)
                        {
                            string detailskuName = ((JObject)detailParam)["skuName"].ToString();
                            string detailunit = ((JObject)detailParam)["unit"].ToString();
                            if (detailskuName.Length > 10)
                            {
                                while (detailskuName.Length > 10)
                                {
                                    itemBody.Append("    " + detailskuName.Substring(0, 10) + "\r\n");
                                    detailskuName = detailskuName.Substring(10);
                                }
                            }
                            if (detailskuName.Length > 0)
                            {
                                itemBody.Append("    " + detailskuName + "  " + detailunit + "\r\n");
                                itemBody.Append("               ");
                            }
                            //数量 不够6位补空格
                            string detailquantity = StringUtil.toString(((JObject)detailParam)["quantity"].ToString());
                            // Sub-line quantities are padded to six characters, matching the main
                            // rows.
                            if (detailquantity.Length < 6)
                            {
                                for (int j = 0; j < 6 - detailquantity.Length; j++)
                                {
                                    itemBody.Append(" ");
                                }
                                itemBody.Append("*").Append(detailquantity);
                            }
                            else
                            {
                                itemBody.Append("*").Append(detailquantity);
                            }
                            itemBody.Append("   ");

                            string detailitemValue = (Convert.ToDouble(((JObject)detailParam)["price"].ToString()) * Convert.ToDouble(((JObject)detailParam)["quantity"].ToString())).ToString("F2");
                            // Sub-line totals are padded to eight characters, matching the main
                            // rows.
                            if (detailitemValue.Length < 8)
                            {
                                for (int j = 0; j < 8 - detailitemValue.Length; j++)
                                {
                                    itemBody.Append(" ");
                                }
                                itemBody.Append(detailitemValue);
                            }
                            else
                            {
                                itemBody.Append(detailitemValue);
                            }
                            itemBody.Append(" \r\n");
                        }

                    }
                }

                maps.Add("itemBody", itemBody.ToString());

                StringBuilder otherString = new StringBuilder();
                otherString.Append("  --------------其它------------\r\n");
                //配送费为0时不打印
                if (UtilValidate.isNotEmpty(amountInfoList[0].deliveryFee) && !"0".Equals(amountInfoList[0].deliveryFee))
                {
                    // Same zero check as the delivery copy; here the label is followed by more
                    // spaces before the ten-character fee field.
                    otherString.Append("  配送费                " + StringUtil.toString(amountInfoList[0].deliveryFee).PadLeft(10, ' ') + "\r\n");
                }

                //商品列表优惠
                if (UtilValidate.isNotEmpty(discountInfoList))
                {
                    // Discount names are split using the same 15, 30 and 40 character bands and
                    // the same amount placement as on the delivery copy.
                    foreach (OnLineTakeOutOrderDiscountInfo od in discountInfoList)
                    {
                        string discountName = od.discountName;
                        string discountAmount = od.amount + "  ";
                        if (discountName.Length <= 15)
                        {
                            otherString.Append("[" + StringUtil.toString(discountName) + "]");
                        }
                        else if (discountName.Length > 15 && discountName.Length <= 30)
                        {
                            string code = discountName;
                            string firstString = code.Substring(0, 10);
                            string lastString = discountName.Substring(10, discountName.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(firstString) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(lastString) + "]");
                        }
                        else if (discountName.Length > 30 && discountName.Length <= 40)
                        {
                            string code = discountName;
                            string firstString = code.Substring(0, 10);
                            string lastString = discountName.Substring(10, discountName.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(firstString) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(lastString) + "]\r\n");
                        }
                        else
                        {
                            otherString.Append("[" + StringUtil.toString(discountName) + "]" + "\r\n");
                        }
                        otherString.Append(StringUtil.toString(discountAmount).PadLeft(5, ' ') + "\r\n");
                    }
                }
                // The discount total again comes from amountInfoList[0], not from the discount
                // rows.
                otherString.Append("  优惠合计:               " + amountInfoList[0].discountAmount + "\r\n");
                otherString.Append("  *******************************\r\n");

                maps.Add("otherString", otherString.ToString());

                // 结账打印  行高
                StringBuilder payString = new StringBuilder();
                // Right-aligned against 22 characters. Example: the label plus "12.50" is 10
                // characters, so 12 spaces are added before it.
                string otherValue = "商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                if (otherValue.Length < 22)
                {
                    for (int j = 0; j < 22 - otherValue.Length; j++)
                    {
                        payString.Append(" ");
                    }
                }
                payString.Append(otherValue + "\r\n");
                StringBuilder subPaymentTypeString = new StringBuilder("(" + paymentTypeStr + ")" + StringUtil.toString(amountInfoList[0].actualAmount));
                if (subPaymentTypeString.Length < 16)
                {
                    for (int j = 0; j < 16 - otherValue.Length; j++)
                    {
                        payString.Append(" ");
                    }
                }

                // The payment label and actualAmount form the last line of payString. No blank
                // lines follow here, because the trailing space belongs to bottomString.
                payString.Append("(" + paymentTypeStr + ")");
                payString.Append(StringUtil.toString(amountInfoList[0].actualAmount) + "元\r\n");

                maps.Add("payString", payString.ToString());


                // Six blank lines form the bottomString section, which only this copy returns.
                StringBuilder bottomString = new StringBuilder();
                bottomString.Append(" \r\n");
                bottomString.Append(" \r\n");
                bottomString.Append(" \r\n");
                bottomString.Append(" \r\n");
                bottomString.Append(" \r\n");
                bottomString.Append(" \r\n");

                //条形码打印
                if (barCode == "打印")
                {
                    // Same barcode conditions and steps as on the delivery copy.
                    if (!string.IsNullOrEmpty(AttrationItem.cDllVersion) && //c#编的dll版本
                            !string.IsNullOrEmpty(AttrationItem.posDllVersion))//pos端dll版
                    {
                        if (AttrationItem.cDllVersion == AttrationItem.posDllVersion &&
                                (AttrationItem.posDllVersion == "1.0.1.42" ||
                                        AttrationItem.posDllVersion == "1.0.1.42_REL" ||
                                        AttrationItem.posDllVersion == "2.0.1.1" ||
                                        AttrationItem.posDllVersion == "2.0.1.1_REL" ||
                                        AttrationItem.posDllVersion == "3, 0, 0, 22" ||
                                        AttrationItem.posDllVersion == "3, 0, 0, 22_REL" ||
                                        AttrationItem.posDllVersion == "1.0.0.2" ||
                                        AttrationItem.posDllVersion == "1.0.0.2_REL" ||
                                        AttrationItem.posDllVersion == "10.20.6.9" ||
                                        AttrationItem.posDllVersion == "10.20.6.9_REL" ||
                                        AttrationItem.posDllVersion == "1.0.1.41" ||
                                        AttrationItem.posDllVersion == "1.0.1.41_REL"))
                        {
                            payString.Append(" \r\n");
                            PrintTextByPaperWidth(payString.ToString(), 24, 60);
                            doNotPrintTakeBarCode("zy\\TAKE", orderList[0].id.ToString());
                            payString.Append(" \r\n");
                            payString.Append("  " + orderList[0].id.ToString());
                        }
                    }
                }

                // bottomString is the last section added; BeginPrint(8) follows once all six
                // customer sections are present.
                maps.Add("bottomString", bottomString.ToString());

                BeginPrint(8);

                // Same platform-name mapping as the delivery copy; unmatched names pass through
                // unchanged.
                if (platformType.Contains("饿了么"))
                {
                    platformType = "eleme";
                }
                else if (platformType.Contains("美团"))
                {
                    platformType = "meituan";
                }
                else if (platformType.Contains("小程序"))
                {
                    platformType = "qimai";
                }
                else if (platformType.Contains("京东"))
                {
                    platformType = "jdhome";
                }
                else if (platformType.Contains("抖音"))
                {
                    platformType = "douyin";
                }


                // Same hand-off as the delivery copy, with the order's id, platform code and both
                // times.
                OnLinePrintWaiMai(orderList[0].id.ToString(), platformType, orderList[0].ctime, orderList[0].ptime);
                return maps;
            }
            catch (Exception e)
            {
                // Logs the exception and returns null, the same result as a suppressed copy.
                logger.Error("PrintTicket printTakeOutBuyerTicketTemp catch:" + e.ToString());
                return null;
            }

        }
        #endregion

    }
}
