/*
 * Prints the take-out ticket for one online order as fixed-width text lines sent one block at a
 * time through PrintTextByPaperWidth. The printSmallTicket setting selects a delivery copy, a
 * customer copy or both, delivery first. Header data comes from the first entries of orderList and
 * amountInfoList, while every entry of itemInfoList and discountInfoList is listed. Long text is
 * cut into ten-character rows and amounts are padded with spaces so columns line up. After the
 * copies the method may add a barcode, feeds blank lines, then waits on the shared isPrint flag to
 * close the print cycle with BeginPrint and pass the order to OnLinePrintWaiMai.
 */
using PosCommons.UI;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using PosCommons.Model.Temp;
using PosCommons.Model;
using static PosCommons.CommonMethod.StringUtil;
using NLog;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PosCommons.CommonMethod;
using PosCommons.Model.UserModel;
using System.Linq;
using System.Management;

namespace PosCommons.Print {
    public partial class PrintTicket {
        #region 新的网上订单打印小票
        /// <summary>
        /// 新的网上订单打印小票
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="itemInfoList"></param>
        /// <param name="discountInfoList"></param>
        /// <param name="amountInfoList"></param>
        /// <param name="sumMoney"></param>
        /// <param name="receivedMoney"></param>
        /// <param name="manualTakeOrdersStatus"></param>
        /// <param name="printSmallTicket"></param>
        /// <param name="barCode"></param>
        public static void OnLineNewTldPrintTakeOutDbTicket(List<OnLineTakeOutOrder> orderList, List<OnLineTakeOutOrderItemInfo> itemInfoList,
            List<OnLineTakeOutOrderDiscountInfo> discountInfoList, List<OnLineTakeOutOrderAmountInfo> amountInfoList, string sumMoney,
            string receivedMoney,string manualTakeOrdersStatus,string printSmallTicket,string barCode) {
            // Both orderList and amountInfoList must hold at least one entry, because only index 0
            // is read; an empty list throws, and the catch at the end logs it and clears isPrint,
            // so nothing is printed and no dialog is shown.
            try {
                // Only this exact text stops printing early. Every other value goes on, and the
                // copy checks below use Contains, so a value matching neither copy prints no copy
                // but still runs the paper feed and print-state steps at the end.
                if (printSmallTicket == "不打印外卖单") {
                    return;
                }
                string purchaseChannel = orderList[0].platformType;//订单来源：买单吧、口碑等
                string storeName = UserLoginModel.STORE_NAME;//门店名
                string commonOrderNo = orderList[0].orderIndex;//订单流水号
                string sendSalesTime = orderList[0].ptime;//期望送达时间
                string orderTime = orderList[0].ctime;//下单时间
                string remark = orderList[0].remark;//备注
                string collectStore = "";//收藏门店
                string customerName = orderList[0].userName;//客户姓名
                string customerSex = orderList[0].userMobil;//客户性别先生女士
                string customerPhone = orderList[0].userTelephone;//客户电话
                string customerAddress = orderList[0].userAddress;//客户地址
                string takeOutPaymentMode = "在线支付";//支付方式
                string takeOutMode = "";//外卖模式：
                string invoiceTitle = orderList[0].invoiceTitle;//发票抬头
                string taxpayerId = orderList[0].invoiceTaxpayerId;//纳税人识别号
                string tableCode = orderList[0].tableNum;//台号
                string planTime = orderList[0].ptime;//预计送达时间
                string orderNO = orderList[0].id;//订单号
                // isPhf is compared below as text, so only a value whose ToString gives "1"
                // selects the extra header label.
                string isPhf = orderList[0].isPhf.ToString();
                // sbName holds the wrapped store name and is cleared and refilled for the customer
                // copy. sbLocation gathers the remark, invoice and tax lines, which only the
                // delivery copy prints. outMsgTxt holds the delivery copy's item rows.
                StringBuilder sbName = new StringBuilder();
                StringBuilder sbLocation = new StringBuilder();
                StringBuilder outMsgTxt = new StringBuilder();
                //配送小票中配送到店信息打印内容处理（1、客户没有填收藏门店不打印2、客户有收藏门店打印内容）
                if (!string.IsNullOrEmpty(collectStore)) {
                    collectStore = "收藏门店:" + collectStore;
                    sbLocation.Append("  " + collectStore + "\r\n");
                }

                //备注打印处理（1、客户没有填备注配送小票和客户小票的备注要打印为空白做为白色小票让厨房签字用方便打印非空表达式2、客户有备注打印内容）；
                if (string.IsNullOrEmpty(remark)) {
                    remark = "备注:\r\n";
                    sbLocation.Append("  " + remark + "\r\n");
                } else {
                    remark = "备注:" + remark;
                    // Line breaks are stripped before the split so that every ten-character chunk
                    // becomes exactly one printed row; an embedded break would add rows the chunk
                    // count does not know about.
                    remark = Regex.Replace(remark, @"[\r\n]", "");
                    // The row count is the length divided by ten, rounded up. For example "备注:"
                    // plus a 20-character remark is 23 characters: 23 / 10 = 2 with remainder 3,
                    // so three rows of 10, 10 and 3 characters are added.
                    int remarknum = remark.Length / 10;
                    if (remark.Length % 10 > 0) {
                        remarknum++;
                    }
                    for (int hh = 0; hh < remarknum; hh++) {
                        // Skip and Take work on characters, so the last chunk may be shorter than
                        // ten and no chunk ever goes past the end of the string.
                        sbLocation.Append("  " + new string(remark.Skip(hh * 10).Take(10).ToArray()) + "\r\n");
                    }
                }

                //外卖订单发票处理（1、非开发票订单不打印内容2、开发票订单打印内容）
                if (string.IsNullOrEmpty(invoiceTitle)) { } else {
                    // The label counts toward the row width. An 18-character title becomes 21
                    // characters with "发票:", which gives 21 / 10 = 2 plus one for the remainder,
                    // so three rows.
                    invoiceTitle = "发票:" + invoiceTitle;
                    invoiceTitle = Regex.Replace(invoiceTitle, @"[\r\n]", "");
                    int remarknum = invoiceTitle.Length / 10;
                    if (invoiceTitle.Length % 10 > 0) {
                        remarknum++;
                    }
                    for (int hh = 0; hh < remarknum; hh++) {
                        sbLocation.Append("  " + new string(invoiceTitle.Skip(hh * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                //税号打印处理
                if (string.IsNullOrEmpty(taxpayerId)) { } else {
                    // Unlike the remark, an empty tax number adds nothing at all, not even the
                    // label.
                    taxpayerId = "税号:" + taxpayerId;
                    taxpayerId = Regex.Replace(taxpayerId, @"[\r\n]", "");
                    int remarknum = taxpayerId.Length / 10;
                    if (taxpayerId.Length % 10 > 0) {
                        remarknum++;
                    }
                    for (int hh = 0; hh < remarknum; hh++) {
                        sbLocation.Append("  " + new string(taxpayerId.Skip(hh * 10).Take(10).ToArray()) + "\r\n");
                    }
                }

                //外卖小票配送小票打印
                if (printSmallTicket.Contains("只打印配送联") || printSmallTicket.Contains("正常打印外卖单")) {
                    if (purchaseChannel == "koubei" || purchaseChannel == "口碑") {
                        if (!string.IsNullOrEmpty(takeOutMode)) PrintTextByPaperWidth("  给配送" + takeOutMode + "\r\n", 40, 60);
                    } else PrintTextByPaperWidth("  给配送\r\n", 40, 60);

                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    //外卖订单号、外卖平台处理
                    if (purchaseChannel == "口碑") {
                        // For the 口碑 channel the order header ends with "点餐". For the other
                        // branches the header is the order index followed by the channel text.
                        PrintTextByPaperWidth(" #" + commonOrderNo + purchaseChannel + "点餐\r\n", 50, 60);
                    } else if (takeOutMode != null && takeOutMode != "") {
                        if (takeOutMode == "ZITI") {
                            PrintTextByPaperWidth(" #" + commonOrderNo + purchaseChannel + "堂食\r\n", 50, 60);
                            PrintTextByPaperWidth("  台号:" + tableCode + "\r\n", 50, 60);
                        } else if (takeOutMode == "WAIDAI") {
                            PrintTextByPaperWidth(" #" + commonOrderNo + purchaseChannel + "自提\r\n", 50, 60);
                        } else {
                            PrintTextByPaperWidth(" #" + commonOrderNo + purchaseChannel + "\r\n", 50, 60);
                        }
                    } else {
                        // When isPhf is "1" the delivery header gets the "外卖-拼好饭" suffix;
                        // otherwise the plain order index and channel are printed.
                        if (isPhf == "1") {
                            PrintTextByPaperWidth(" #" + commonOrderNo + purchaseChannel + "外卖-拼好饭\r\n", 50, 60);
                        } else {
                            PrintTextByPaperWidth(" #" + commonOrderNo + purchaseChannel + "\r\n", 50, 60);
                        }

                    }

                    //店铺名处理，大于10个字符换行
                    if (storeName.Length > 10) {
                        storeName = Regex.Replace(storeName, @"[\r\n]", "");
                        int srowsize = storeName.Length / 10;
                        if (storeName.Length % 10 > 0) {
                            srowsize++;
                        }
                        for (int hh = 0; hh < srowsize; hh++) {
                            sbName.Append("  " + new string(storeName.Skip(hh * 10).Take(10).ToArray()) + "\r\n");
                        }
                        // Every wrapped row already starts with two spaces and ends with a line
                        // break, so the star comes only before the first row and no closing star
                        // is printed, unlike the short-name form.
                        PrintTextByPaperWidth("  *" + sbName.ToString() + "\r\n", 32, 60);
                    } else {
                        PrintTextByPaperWidth("  *" + storeName + "*\r\n", 32, 60);
                    }
                    PrintTextByPaperWidth("   \r\n", 40, 60);

                    //配送小票中期望送达时间处理（1、客户没有选择预约时间期望立即送达；堂食时期望立即取餐2、客户选择预约时间 期望于10月10号  09点25分之前送达尽可能让门店将餐送达至客户）；
                    if (string.IsNullOrEmpty(sendSalesTime)) {
                        if (takeOutMode != null && takeOutMode != "") {
                            if (takeOutMode == "ZITI") {
                                PrintTextByPaperWidth("  期望立即取餐！\r\n", 40, 60);
                            } else {
                                PrintTextByPaperWidth("  期望立即送达！\r\n", 40, 60);
                            }
                        } else {
                            PrintTextByPaperWidth("  期望立即送达！\r\n", 40, 60);
                        }

                    } else {
                        PrintTextByPaperWidth("  期望于\r\n", 40, 60);
                        PrintTextByPaperWidth("    " + sendSalesTime + "\r\n", 28, 60);
                        if (takeOutMode != null && takeOutMode != "") {
                            if (takeOutMode == "ZITI") {
                                PrintTextByPaperWidth("                 取餐\r\n", 40, 60);
                            } else {
                                PrintTextByPaperWidth("                 送达\r\n", 40, 60);
                            }
                        } else {
                            PrintTextByPaperWidth("                 送达\r\n", 40, 60);
                        }

                    }

                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    PrintTextByPaperWidth("  下单时间:" + orderTime + "\r\n", 24, 60);
                    // The print time comes from the local clock in 24-hour yyyy-MM-dd HH:mm:ss
                    // form. The order time above is printed exactly as the platform sent it.
                    PrintTextByPaperWidth("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
                    PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24, 60);
                    PrintTextByPaperWidth("  订单号:" + orderNO + "\r\n", 24, 60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    //配送小票中配送到店打印内容处理（1、客户没有填写备注打印为空白，不打印内容2、客户有填写备注打印填写的内容）；
                    PrintTextByPaperWidth(sbLocation.ToString(), 40, 60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    var customerNewAddress = new StringBuilder();
                    //配送地址
                    //客户地址，大于10个字符换行
                    customerAddress = Regex.Replace(customerAddress, @"[\n\r]", "");
                    // The loop peels off ten characters at a time. A 25-character address gives
                    // rows of 10 and 10, and the check below adds the last 5. At exactly 20
                    // characters nothing is left, so no empty row is added.
                    if (customerAddress.Length > 10) {
                        while (customerAddress.Length > 10) {
                            customerNewAddress.Append("  " + customerAddress.Substring(0, 10) + "\r\n");
                            customerAddress = customerAddress.Substring(10);
                        }
                    }
                    if (customerAddress.Length > 0) {
                        customerNewAddress.Append("  " + customerAddress + "\r\n");
                    }

                    // The three contact values print on separate lines, with no labels, in the
                    // order of the variables they were read into.
                    customerNewAddress.Append("  " + customerSex + "\r\n");
                    customerNewAddress.Append("  " + customerPhone + "\r\n");
                    customerNewAddress.Append("  " + customerName + "\r\n");
                    PrintTextByPaperWidth(customerNewAddress.ToString(), 40, 60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    var dataHead1 = new StringBuilder();
                    dataHead1.Append(" \r\n");
                    dataHead1.Append("  --------------------------------\r\n");
                    dataHead1.Append("      品名    数量/重量      金额  \r\n");
                    dataHead1.Append("  --------------------------------\r\n");
                    PrintTextByPaperWidth(dataHead1.ToString(), 24, 60);
                    //订单详情
                    foreach (OnLineTakeOutOrderItemInfo item in itemInfoList) {
                        // The item name is the item name joined with its food property. A null
                        // itemName throws here and ends the print in the catch block.
                        string name = item.itemName.ToString() + (item.foodProperty == null ? "" : item.foodProperty.ToString());
                        var unit = item.unit == null ? "" : item.unit.ToString();
                        if (name.Length > 10) {
                            while (name.Length > 10) {
                                outMsgTxt.Append("  " + name.Substring(0, 10) + "\r\n");
                                name = name.Substring(10);
                            }
                        }
                        // A named item takes two lines: the name (its last chunk) with its unit,
                        // then a five-space indent that the quantity and amount continue on the
                        // same line.
                        if (name.Length > 0) {
                            outMsgTxt.Append("  " + name + "  " + unit + "\r\n");
                            outMsgTxt.Append("     ");
                        }
                        //数量
                        string quantity = StringUtil.toString(item.quantity);
                        // The quantity is padded with two spaces for each missing character up to
                        // six. For example "2" gets 5 × 2 = 10 spaces and then "*2". A value six
                        // or more characters long is printed with no padding.
                        if (quantity.Length < 6) {
                            for (int k = 0; k < 6 - quantity.Length; k++) {
                                outMsgTxt.Append("  ");
                            }
                            outMsgTxt.Append("*").Append(quantity);
                        } else {
                            outMsgTxt.Append("*").Append(quantity);
                        }
                        outMsgTxt.Append(" ");
                        //金额
                        string price = (Convert.ToDouble(item.price) * Convert.ToDouble(item.quantity)).ToString("F2");
                        if (price.Length < 6) {
                            for (int k = 0; k < 6 - price.Length; k++) {
                                outMsgTxt.Append(" ");
                            }
                            outMsgTxt.Append(price);
                        } else {
                            outMsgTxt.Append(price);
                        }
                        outMsgTxt.Append("  \r\n");
                        // An item type of "1" marks an item with sub-items. Its details text must
                        // be a JSON array of objects; each object is listed under the parent row.
                        if (item.itemType.ToString() == "1") {
                            var subItems = JsonConvert.DeserializeObject<List<JObject>>(item.details.ToString());
                            foreach (var subItem in subItems) {
                                // skuName, quantity and price must be present in each sub-item,
                                // because a missing key gives null and the ToString call then
                                // throws. foodProperty and unit are optional and become empty.
                                string subName = ((JObject)subItem)["skuName"].ToString() + (((JObject)subItem)["foodProperty"] == null ? "" : ((JObject)subItem)["foodProperty"].ToString());
                                string subUnit = ((JObject)subItem)["unit"] == null ? "" : ((JObject)subItem)["unit"].ToString();
                                if (subName.Length > 10) {
                                    while (subName.Length > 10) {
                                        outMsgTxt.Append("    " + subName.Substring(0, 10) + "\r\n");
                                        subName = subName.Substring(10);
                                    }
                                }
                                if (subName.Length > 0) {
                                    outMsgTxt.Append("    " + subName + "  " + subUnit + "\r\n");
                                    // Sub-item rows are indented four spaces and their quantity
                                    // line starts after fifteen spaces, so they sit visibly under
                                    // the parent item.
                                    outMsgTxt.Append("               ");
                                }

                                string subQuantity = StringUtil.toString(((JObject)subItem)["quantity"].ToString());
                                // Sub-item quantities are padded with one space per missing
                                // character, not two as for parent items, so "1" becomes five
                                // spaces and then "*1".
                                if (subQuantity.Length < 6) {
                                    for (int k = 0; k < 6 - subQuantity.Length; k++) {
                                        outMsgTxt.Append(" ");
                                    }
                                    outMsgTxt.Append("*").Append(subQuantity);
                                } else {
                                    outMsgTxt.Append("*").Append(subQuantity);
                                }
                                outMsgTxt.Append("   ");
                                // The sub-item amount uses the same price × quantity rule as
                                // parent items. For example 3.5 × 2 gives "7.00", four characters,
                                // so two spaces are added before it.
                                string subPrice = (Convert.ToDouble(((JObject)subItem)["price"].ToString()) * Convert.ToDouble(((JObject)subItem)["quantity"].ToString())).ToString("F2");
                                if (subPrice.Length < 6) {
                                    for (int k = 0; k < 6 - subPrice.Length; k++) {
                                        outMsgTxt.Append(" ");
                                    }
                                    outMsgTxt.Append(subPrice);
                                } else {
                                    outMsgTxt.Append(subPrice);
                                }
                                outMsgTxt.Append(" \r\n");
                            }
                        }
                    }
                    // All item rows go out in one call after the loop, so a failure while
                    // formatting any item means none of the item rows reach the printer.
                    PrintTextByPaperWidth(outMsgTxt.ToString(), 32, 60);
                    var otherInfo = new StringBuilder();
                    otherInfo.Append("  ---------------其它-------------\r\n");
                    otherInfo.Append("  \r\n");
                    // The fee is compared as text, so only the exact string "0" is skipped. Its
                    // value is right-aligned in a ten-character field after the label.
                    if (UtilValidate.isNotEmpty(amountInfoList[0].deliveryFee) && !"0".Equals(amountInfoList[0].deliveryFee)) {
                        otherInfo.Append("  配送费                " + StringUtil.toString(amountInfoList[0].deliveryFee).PadLeft(10, ' ') + "\r\n");
                    }
                    if (UtilValidate.isNotEmpty(discountInfoList)) {
                        foreach (var discountItem in discountInfoList) {
                            string orderDiscountItem = discountItem.discountName;
                            string orderDiscountInfo = discountItem.amount + "  ";
                            // Names up to 15 characters go in brackets, with the amount on the
                            // same line. From 16 to 30 the first ten characters end the first line
                            // and the rest closes the bracket on the second. From 31 to 40 a break
                            // follows the bracket, so the amount gets its own line. Longer names
                            // stay whole. A 20-character name prints as 10 and then 10 characters.
                            if (orderDiscountItem.Length <= 15) {
                                otherInfo.Append("[" + StringUtil.toString(orderDiscountItem) + "]");
                            } else if (orderDiscountItem.Length > 15 && orderDiscountItem.Length <= 30) {
                                string msg = orderDiscountItem;
                                string msg1 = msg.Substring(0, 10);
                                string msg2 = orderDiscountItem.Substring(10, orderDiscountItem.ToString().Length - 10);
                                otherInfo.Append("[" + StringUtil.toString(msg1) + "\r\n");
                                otherInfo.Append("  " + StringUtil.toString(msg2) + "]");
                            } else if (orderDiscountItem.Length > 30 && orderDiscountItem.Length <= 40) {
                                string msg = orderDiscountItem;
                                string msg1 = msg.Substring(0, 10);
                                string msg2 = orderDiscountItem.Substring(10, orderDiscountItem.ToString().Length - 10);
                                otherInfo.Append("[" + StringUtil.toString(msg1) + "\r\n");
                                otherInfo.Append("  " + StringUtil.toString(msg2) + "]\r\n");
                            } else {
                                otherInfo.Append("[" + StringUtil.toString(orderDiscountItem) + "]\r\n");
                            }

                            // The amount has two spaces appended before the left pad to five
                            // characters, so "3" becomes "3  " and then "  3  ". A null
                            // discountName makes the Length checks above throw.
                            otherInfo.Append(StringUtil.toString(orderDiscountInfo).PadLeft(5, ' ') + "\r\n");
                        }
                    }
                    // The discount total is printed exactly as it is stored, with no number
                    // formatting.
                    otherInfo.Append("  优惠合计:               " + amountInfoList[0].discountAmount + "\r\n");

                    otherInfo.Append("  ********************************\r\n");
                    PrintTextByPaperWidth(otherInfo.ToString(), 24, 60);

                    //商品总价格
                    var dataHead3 = new StringBuilder();
                    string sumMoneyYuan = " 商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");

                    if (sumMoneyYuan.Length < 20) {
                        for (int k = 0; k < 20 - sumMoneyYuan.Length; k++) {
                            dataHead3.Append("");
                        }
                    }
                    dataHead3.Append(" ");
                    dataHead3.Append(sumMoneyYuan + "\r\n");
                    PrintTextByPaperWidth(dataHead3.ToString(), 32, 60);
                    //总金额
                    dataHead3 = new StringBuilder("");
                    dataHead3.Append("  ");
                    var dataHeadSumVal = new StringBuilder("(" + takeOutPaymentMode + ")" + StringUtil.toString(amountInfoList[0].actualAmount));
                    if (dataHeadSumVal.Length < 14) {
                        for (int k = 0; k < 14 - sumMoneyYuan.Length; k++) {
                            dataHead3.Append(" ");
                        }
                    }
                    dataHead3.Append("(" + takeOutPaymentMode + ")");
                    // The total line is the fixed payment text in parentheses, then actualAmount
                    // as stored, then "元".
                    dataHead3.Append(StringUtil.toString(amountInfoList[0].actualAmount) + "元\r\n");

                    PrintTextByPaperWidth(dataHead3.ToString(), 32, 60);
                    //换行切纸
                    var temp1 = new StringBuilder();
                    temp1.Append(" \r\n");//换行
                    temp1.Append(" \r\n");//换行
                    temp1.Append(" \r\n");//换行
                    temp1.Append(" \r\n");//换行
                    // Four blank lines follow the delivery copy so that it is separated from the
                    // customer copy or from the final feed.
                    PrintTextByPaperWidth(temp1.ToString(), 40, 60);
                }
                // The customer copy reprints the header, store name and times. It uses the same
                // item and amount formatting but leaves out the expected time, order number,
                // remark block and customer contact block.
                if (printSmallTicket.Contains("只打印客户联") || printSmallTicket.Contains("正常打印外卖单")) {
                    //外卖小票客户联打印处理
                    PrintTextByPaperWidth("  给客户\r\n", 40, 60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    //外卖订单号、外卖平台处理
                    if (purchaseChannel == "口碑") {
                        PrintTextByPaperWidth(" #" + commonOrderNo + purchaseChannel + "点餐\r\n", 50, 60);
                    } else if (takeOutMode != null && takeOutMode != "") {
                        if (takeOutMode == "ZITI") {
                            PrintTextByPaperWidth(" #" + commonOrderNo + purchaseChannel + "堂食\r\n", 50, 60);
                            PrintTextByPaperWidth("  台号:" + tableCode + "\r\n", 50, 60);
                        } else if (takeOutMode == "WAIDAI") {
                            PrintTextByPaperWidth(" #" + commonOrderNo + purchaseChannel + "自提\r\n", 50, 60);
                        } else {
                            PrintTextByPaperWidth(" #" + commonOrderNo + purchaseChannel + "\r\n", 50, 60);
                        }
                    } else {
                        if (isPhf == "1") {
                            // The customer copy marks 拼好饭 orders with star-framed text, unlike the
                            // delivery copy's suffix.
                            PrintTextByPaperWidth("  **  #" + commonOrderNo + purchaseChannel + "外卖**拼好饭\r\n", 50, 60);
                        } else {
                            PrintTextByPaperWidth(" #" + commonOrderNo + purchaseChannel + "\r\n", 50, 60);
                        }
                    }
                    //店铺名处理
                    if (storeName.Length > 10) {
                        // When the delivery copy ran, storeName is already free of line breaks;
                        // the replace is repeated so that a customer-only print gets the same
                        // result.
                        storeName = Regex.Replace(storeName, @"[\r\n]", "");
                        int storerows = storeName.Length / 10;
                        if (storeName.Length % 10 > 0) {
                            storerows++;
                        }
                        // sbName still holds the delivery copy's rows when both copies print;
                        // without this Clear the store name would appear twice on the customer
                        // copy.
                        sbName.Clear();
                        for (int hh = 0; hh < storerows; hh++) {
                            sbName.Append("  " + new string(storeName.Skip(hh * 10).Take(10).ToArray()) + "\r\n");
                        }
                        PrintTextByPaperWidth("  *" + sbName.ToString() + "\r\n", 32, 60);
                    } else {
                        PrintTextByPaperWidth("  *" + storeName + "*\r\n", 32, 60);
                    }
                    PrintTextByPaperWidth("   \r\n", 40, 60);

                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    PrintTextByPaperWidth("  下单时间:" + orderTime + "\r\n", 24, 60);
                    PrintTextByPaperWidth("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
                    // The print mode line is fixed text and does not depend on
                    // manualTakeOrdersStatus.
                    PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24, 60);

                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

                    var dataHead = new StringBuilder();
                    dataHead.Append(" \r\n");
                    dataHead.Append("  --------------------------------\r\n");
                    dataHead.Append("      品名    数量/重量      金额  \r\n");
                    dataHead.Append("  --------------------------------\r\n");
                    PrintTextByPaperWidth(dataHead.ToString(), 24, 60);

                    // A separate builder is used because outMsgTxt still holds the delivery rows;
                    // reusing it would print the delivery items again above the customer items.
                    var outMsgTxt1 = new StringBuilder();
                    foreach (OnLineTakeOutOrderItemInfo item in itemInfoList) {
                        string name = item.itemName.ToString() + (item.foodProperty == null ? "" : item.foodProperty.ToString());
                        var unit = item.unit == null ? "" : item.unit.ToString();
                        if (name.Length > 10) {
                            while (name.Length > 10) {
                                outMsgTxt1.Append("  " + name.Substring(0, 10) + "\r\n");
                                name = name.Substring(10);
                            }
                        }
                        if (name.Length > 0) {
                            outMsgTxt1.Append("  " + name + "  " + unit + "\r\n");
                            outMsgTxt1.Append("     ");
                        }
                        //数量
                        string quantity = StringUtil.toString(item.quantity);
                        if (quantity.Length < 6) {
                            for (int k = 0; k < 6 - quantity.Length; k++) {
                                outMsgTxt1.Append("  ");
                            }
                            outMsgTxt1.Append("*").Append(quantity);
                        } else {
                            outMsgTxt1.Append("*").Append(quantity);
                        }
                        outMsgTxt1.Append(" ");
                        //金额
                        string price = (Convert.ToDouble(item.price) * Convert.ToDouble(item.quantity)).ToString("F2");
                        if (price.Length < 6) {
                            for (int k = 0; k < 6 - price.Length; k++) {
                                outMsgTxt1.Append(" ");
                            }
                            outMsgTxt1.Append(price);
                        } else {
                            outMsgTxt1.Append(price);
                        }
                        outMsgTxt1.Append("  \r\n");
                        if (item.itemType.ToString() == "1") {
                            // The sub-item details are parsed again for the customer copy, so the
                            // same JSON rules and failures apply here.
                            var subItems = JsonConvert.DeserializeObject<List<JObject>>(item.details.ToString());
                            foreach (var subItem in subItems) {
                                string subName = ((JObject)subItem)["skuName"].ToString() + (((JObject)subItem)["foodProperty"] == null ? "" : ((JObject)subItem)["foodProperty"].ToString());
                                string subUnit = ((JObject)subItem)["unit"] == null ? "" : ((JObject)subItem)["unit"].ToString();
                                if (subName.Length > 10) {
                                    while (subName.Length > 10) {
                                        outMsgTxt1.Append("    " + subName.Substring(0, 10) + "\r\n");
                                        subName = subName.Substring(10);
                                    }
                                }
                                if (subName.Length > 0) {
                                    outMsgTxt1.Append("    " + subName + "  " + subUnit + "\r\n");
                                    outMsgTxt1.Append("               ");
                                }
                                string subQuantity = StringUtil.toString(((JObject)subItem)["quantity"].ToString());
                                if (subQuantity.Length < 6) {
                                    for (int k = 0; k < 6 - subQuantity.Length; k++) {
                                        outMsgTxt1.Append(" ");
                                    }
                                    outMsgTxt1.Append("*").Append(subQuantity);
                                } else {
                                    outMsgTxt1.Append("*").Append(subQuantity);
                                }
                                outMsgTxt1.Append("   ");
                                string subPrice = (Convert.ToDouble(((JObject)subItem)["price"].ToString()) * Convert.ToDouble(((JObject)subItem)["quantity"].ToString())).ToString("F2");
                                if (subPrice.Length < 6) {
                                    for (int k = 0; k < 6 - subPrice.Length; k++) {
                                        outMsgTxt1.Append(" ");
                                    }
                                    outMsgTxt1.Append(subPrice);
                                } else {
                                    outMsgTxt1.Append(subPrice);
                                }
                                outMsgTxt1.Append(" \r\n");
                            }
                        }
                    }
                    // The customer item rows are sent in a single call, just as the delivery rows
                    // were.
                    PrintTextByPaperWidth(outMsgTxt1.ToString(), 32, 60);
                    var otherInfo1 = new StringBuilder();
                    otherInfo1.Append("  ---------------其它-------------\r\n");
                    otherInfo1.Append("  \r\n");
                    // The fee, discount and total blocks repeat the delivery copy's rules, so both
                    // copies show the same figures.
                    if (UtilValidate.isNotEmpty(amountInfoList[0].deliveryFee) && !"0".Equals(amountInfoList[0].deliveryFee)) {
                        otherInfo1.Append("  配送费                " + StringUtil.toString(amountInfoList[0].deliveryFee).PadLeft(10, ' ') + "\r\n");
                    }
                    if (UtilValidate.isNotEmpty(discountInfoList)) {
                        foreach (var discountItem in discountInfoList) {
                            string orderDiscountItem = discountItem.discountName;
                            string orderDiscountInfo = discountItem.amount + "  ";
                            if (orderDiscountItem.Length <= 15) {
                                otherInfo1.Append("[" + StringUtil.toString(orderDiscountItem) + "]");
                            } else if (orderDiscountItem.Length > 15 && orderDiscountItem.Length <= 30) {
                                string msg = orderDiscountItem;
                                string msg1 = msg.Substring(0, 10);
                                string msg2 = orderDiscountItem.Substring(10, orderDiscountItem.ToString().Length - 10);
                                otherInfo1.Append("[" + StringUtil.toString(msg1) + "\r\n");
                                otherInfo1.Append("  " + StringUtil.toString(msg2) + "]");
                            } else if (orderDiscountItem.Length > 30 && orderDiscountItem.Length <= 40) {
                                string msg = orderDiscountItem;
                                string msg1 = msg.Substring(0, 10);
                                string msg2 = orderDiscountItem.Substring(10, orderDiscountItem.ToString().Length - 10);
                                otherInfo1.Append("[" + StringUtil.toString(msg1) + "\r\n");
                                otherInfo1.Append("  " + StringUtil.toString(msg2) + "]\r\n");
                            } else {
                                otherInfo1.Append("[" + StringUtil.toString(orderDiscountItem) + "]\r\n");
                            }
                            otherInfo1.Append(StringUtil.toString(orderDiscountInfo).PadLeft(5, ' ') + "\r\n");
                        }
                    }
                    otherInfo1.Append("  优惠合计:               " + amountInfoList[0].discountAmount + "\r\n");
                    otherInfo1.Append("  ********************************\r\n");
                    PrintTextByPaperWidth(otherInfo1.ToString(), 24, 60);

                    var dataHead3s = new StringBuilder();
                    // The goods total is formatted again from the sumMoney parameter, so both
                    // copies show the same value.
                    string sumMoneyYuan = " 商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");

                    if (sumMoneyYuan.Length < 20) {
                        for (int k = 0; k < 20 - sumMoneyYuan.Length; k++) {
                            dataHead3s.Append("");
                        }
                    }
                    dataHead3s.Append(" ");
                    dataHead3s.Append(sumMoneyYuan + "\r\n");
                    PrintTextByPaperWidth(dataHead3s.ToString(), 32, 60);
                    //总金额
                    dataHead3s = new StringBuilder("");
                    dataHead3s.Append("  ");
                    var dataHeadSumVal = new StringBuilder("(" + takeOutPaymentMode + ")" + StringUtil.toString(amountInfoList[0].actualAmount));
                    if (dataHeadSumVal.Length < 14) {
                        for (int k = 0; k < 14 - sumMoneyYuan.Length; k++) {
                            dataHead3s.Append(" ");
                        }
                    }
                    dataHead3s.Append("(" + takeOutPaymentMode + ")");
                    dataHead3s.Append(StringUtil.toString(amountInfoList[0].actualAmount) + "元\r\n");
                    // No blank-line block follows the customer copy here; the shared feed below
                    // ends the ticket whichever copies were printed.
                    PrintTextByPaperWidth(dataHead3s.ToString(), 32, 60);
                }

                // tempCut collects the optional barcode caption and the final blank lines. It is
                // not cleared after the barcode step, so the blank line printed before the barcode
                // is sent again with the final feed.
                var tempCut = new StringBuilder();
                // Only the exact text "打印" enables the barcode step; any other value goes straight
                // to the blank-line feed.
                if (barCode == "打印") {
                    //三代和四代打印二维码（结尾）
                    if (!string.IsNullOrEmpty(AttrationItem.cDllVersion) && !string.IsNullOrEmpty(AttrationItem.posDllVersion)) {
                        // Both version strings must be non-empty, equal to each other, and equal
                        // to one of the listed values; otherwise no barcode or order-id caption is
                        // printed.
                        if (AttrationItem.cDllVersion == AttrationItem.posDllVersion
                            && (AttrationItem.posDllVersion == "1.0.1.42"
                            || AttrationItem.posDllVersion == "1.0.1.42_REL"
                            || AttrationItem.posDllVersion == "2.0.1.1"
                            || AttrationItem.posDllVersion == "2.0.1.1_REL"
                            || AttrationItem.posDllVersion == "3, 0, 0, 22"
                            || AttrationItem.posDllVersion == "3, 0, 0, 22_REL"
                            || AttrationItem.posDllVersion == "1.0.0.2"
                            || AttrationItem.posDllVersion == "1.0.0.2_REL"
                            || AttrationItem.posDllVersion == "10.20.6.9"
                            || AttrationItem.posDllVersion == "10.20.6.9_REL"
                            || AttrationItem.posDllVersion == "1.0.1.41"
                            || AttrationItem.posDllVersion == "1.0.1.41_REL")) {
                            tempCut.Append(" \r\n");
                            PrintTextByPaperWidth(tempCut.ToString(), 24, 60);
                            // The order id passed here is the same value that is appended below as
                            // the caption, and that caption is sent with the final feed.
                            doNotPrintTakeBarCode("zy\\TAKE", orderNO);
                            tempCut.Append(" \r\n");
                            tempCut.Append("  "+ orderList[0].id.ToString());
                        }
                        
                    }
                }
                
                tempCut.Append(" \r\n");//换行
                tempCut.Append(" \r\n");//换行
                tempCut.Append(" \r\n");//换行
                tempCut.Append(" \r\n");//换行
                tempCut.Append(" \r\n");//换行
                tempCut.Append(" \r\n");//换行
                // dr keeps the result of this last print call; the loop below goes on to close the
                // print cycle only when it is 240.
                int dr = PrintTextByPaperWidth(tempCut.ToString(), 40, 60);
                // The loop retries once per second, for up to 60 tries, while another print holds
                // isPrint. If the flag is still held after that, the order is not printed and an
                // error is logged and shown.
                for (int i = 0; i < 60; i++) {
                    // isPrint is shared across calls, so a second ticket started while one is in
                    // progress waits here instead of interleaving its state calls.
                    if (!isPrint) {
                        isPrint = true;
                        if (dr == 240) {
                            // BeginPrint(0) runs only after the flag is taken and the feed
                            // succeeded, and its result must also be 240 before the next cycle is
                            // started.
                            int stateCode = BeginPrint(0);//打印完上次保存状态
                            if (stateCode == 240) {
                                // The flag is released before BeginPrint(8) and the hand-off, so
                                // OnLinePrintWaiMai runs without holding it.
                                isPrint = false;
                                BeginPrint(8);//打印完启动下一个周期
                                // Chinese channel names are mapped to short codes for the
                                // hand-off. Any channel that matches none of these keeps its
                                // original text, and 口碑 orders pass through unchanged.
                                if (purchaseChannel.Contains("饿了么")) {
                                    purchaseChannel = "eleme";
                                } else if (purchaseChannel.Contains("美团")) {
                                    purchaseChannel = "meituan";
                                }
                                else if (purchaseChannel.Contains("小程序"))
                                {
                                    purchaseChannel = "qimai";
                                }
                                else if (purchaseChannel.Contains("京东"))
                                {
                                    purchaseChannel = "jdhome";
                                }
                                else if (purchaseChannel.Contains("抖音"))
                                {
                                    purchaseChannel = "douyin";
                                }
                                // The order id, the mapped channel and the raw order and expected
                                // times are passed on. Only this success path calls it, and the
                                // method returns right after.
                                OnLinePrintWaiMai(orderList[0].id.ToString(), purchaseChannel, orderList[0].ctime, orderList[0].ptime);
                                return;
                            } else {
                                // When BeginPrint(0) fails, both codes are logged, the user is
                                // told to check the printer driver, and the method returns with
                                // isPrint cleared.
                                isPrint = false;
                                logger.Error("PrintTicket printTakeOutDbTicket：打印状态为:" + stateCode + "," + dr.ToString());
                                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                                return;
                            }
                        } else {
                            // When the final print call does not return 240, the same driver
                            // message is shown and the method returns with isPrint cleared.
                            isPrint = false;
                            NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                            logger.Error("PrintTicket printTakeOutDbTicket 设置状态为:" + dr.ToString());
                            return;
                        }
                    } else {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // This is reached only after 60 waits with the flag held; the flag is left to the
                // call that holds it.
                printerBusy("printTakeOutDbTicket", orderNO);
            } catch (Exception ex) {
                // Any exception clears isPrint at whatever point it happened, logs the full
                // exception text and shows no dialog, so the user sees no message for failures in
                // formatting or parsing.
                isPrint = false;
                logger.Error("PrintTicket printTakeOutDbTicket catch:" + ex.ToString());
            }

        }
        #endregion
    }
}
