/*
 * Formats and prints a receipt for an online takeout order, reading only the first order entry and
 * the first amount entry, and then records the printed order. Depending on the mode text, it lays
 * out a delivery copy, a customer copy or both. Names, remarks, invoice fields and addresses are
 * wrapped into 10-character lines, while quantities and line totals are right-aligned. Each
 * section is sent to PrintTextByPaperWidth as soon as it is built. After an optional order barcode
 * and some trailing blank lines, it waits for the static isPrint flag, starts the print with
 * BeginPrint and, on success, passes the order id, a platform code and the order times to
 * OnLinePrintWaiMai. Failures show a dialog or are logged, and both catch blocks clear the flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NLog;
using System.Threading;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using PosCommons.Model.Temp;
using System.Linq;
using PosCommons.Model.UserModel;
using PosCommons.Model;
using PosCommons.CommonMethod;
using PosCommons.UI;
using System.Text.RegularExpressions;
using PosCommons;

namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        //打印小票线上外卖订单
        public static void OnLinePrintTakeOutDbTicket(List<OnLineTakeOutOrder> orderList, List<OnLineTakeOutOrderItemInfo> itemInfoList, List<OnLineTakeOutOrderDiscountInfo> discountInfoList, List<OnLineTakeOutOrderAmountInfo> amountInfoList, String sumMoney, String receivedMoney, String manualTakeOrdersStatus, string printSmallTicket, string barCode)
        {
            // The outer try covers the reads from the first order entry below, so an empty or null
            // orderList ends in the outer catch. That catch logs the error and clears isPrint, and
            // nothing is printed.
            try
            {
                //不打印外卖单
                if (printSmallTicket == "不打印外卖单")
                {
                    // The skip mode is matched as an exact string, while the two copy modes
                    // further down are matched with Contains. A mode text that only includes this
                    // phrase inside longer text is therefore not skipped.
                    return;
                }
                // Every order field is read from orderList[0], and any later entries in the list
                // are ignored. Items, discounts and amounts come from the separate list arguments,
                // not from the order entry.
                String platformType = orderList[0].platformType;  //平台类型
                String storeName = UserLoginModel.STORE_NAME;   //门店
                String orderNum = orderList[0].orderIndex;    //订单序号
                String ptime = orderList[0].ptime;      //预计送达时间

                String ctime = orderList[0].ctime;      //下单时间
                String remark = orderList[0].remark;
                String storeStar = "";

                String name = orderList[0].userName;   //客户姓名
                String mobile = orderList[0].userMobil;       //当前手机号
                String tel = orderList[0].userTelephone;     //座机号
                String address = orderList[0].userAddress; //地址

                String payType = "在线支付";
                String deliveryType = "";
                String invoiceTitle = orderList[0].invoiceTitle;//发票抬头
                String invoiceTaxpayerId = orderList[0].invoiceTaxpayerId;//税号

                String tableNum = orderList[0].tableNum;//台号

                // The scheduled time reuses ptime, the same value as the expected delivery time
                // above. An empty or null value selects the immediate-delivery wording on the
                // delivery copy.
                string timingDeliveryTime = orderList[0].ptime; //定时达时间

                string id = orderList[0].id;//订单号
                // isPhf is turned into text here and compared later as a string, so the
                // combined-order label appears only when this text is exactly "1".
                string isPhf = orderList[0].isPhf.ToString();//是否拼好饭

                // The inner try wraps all layout and printing. A failure while building the text,
                // such as a non-numeric price, a details value that is not a JSON array or a null
                // address, is logged, clears isPrint and leaves BeginPrint uncalled.
                try
                {
                   
                    // remarkSb holds the wrapped store name for the delivery copy and is cleared
                    // and refilled for the customer copy. footerSb collects the remark,
                    // invoice-title and tax-number lines, which only the delivery copy prints.
                    StringBuilder remarkSb = new StringBuilder();
                    StringBuilder footerSb = new StringBuilder();
                    StringBuilder bodySb = new StringBuilder();


                    //拼接收藏门店
                    if (!String.IsNullOrEmpty(storeStar))
                    {
                        storeStar = "收藏门店:" + storeStar;
                        footerSb.Append("  " + storeStar + "\r\n");
                    }
                    //拼接备注
                    if (String.IsNullOrEmpty(remark))
                    {
                        // An empty remark still prints its label. The label already ends with a
                        // line break and the append adds another, so the output is the label
                        // followed by a blank line.
                        remark = "备注:" + "\r\n";
                        footerSb.Append("  " + remark + "\r\n");
                    }
                    else
                    {
                        // The label is added before wrapping, so its characters count toward the
                        // first 10-character line.
                        remark = "备注:" + remark;
                        // Line breaks are removed so that each 10-character chunk becomes exactly
                        // one receipt line; an embedded break would split a chunk and upset the
                        // line width.
                        remark = Regex.Replace(remark, @"[\r\n]", "");
                        // The chunk count is the length divided by 10, rounded up. For a remark
                        // that is 17 characters including its label, the division gives 1 and the
                        // remainder adds 1, so it prints as two lines of 10 and 7 characters.
                        int n = (remark.Length / 10);
                        if (remark.Length % 10 > 0)
                        {
                            n += 1;
                        }
                        for (int j = 0; j < n; j++)
                        {
                            // Skip and Take walk the string char by char, so the last chunk is
                            // simply shorter than 10. Every chunk is indented by two spaces and
                            // ends its own line.
                            footerSb.Append("  " + new String(remark.Skip(j * 10).Take(10).ToArray()) + "\r\n");
                        }
                    }

                    //拼接发票
                    if (String.IsNullOrEmpty(invoiceTitle))
                    {
                    }
                    else
                    {
                        // The invoice title uses the same label-then-wrap scheme as the remark.
                        // Unlike the remark, an empty title adds nothing to the footer.
                        invoiceTitle = "发票:" + invoiceTitle;
                        invoiceTitle = Regex.Replace(invoiceTitle, @"[\r\n]", "");
                        int n = (invoiceTitle.Length / 10);
                        if (invoiceTitle.Length % 10 > 0)
                        {
                            n += 1;
                        }
                        for (int j = 0; j < n; j++)
                        {
                            footerSb.Append("  " + new String(invoiceTitle.Skip(j * 10).Take(10).ToArray()) + "\r\n");
                        }
                    }
                    //拼接税号
                    if (String.IsNullOrEmpty(invoiceTaxpayerId))
                    {
                    }
                    else
                    {
                        // The tax number is wrapped the same way. With its three-character label,
                        // a 15-character number becomes 18 characters and prints as lines of 10
                        // and 8.
                        invoiceTaxpayerId = "税号:" + invoiceTaxpayerId;
                        invoiceTaxpayerId = Regex.Replace(invoiceTaxpayerId, @"[\r\n]", "");
                        int m = (invoiceTaxpayerId.Length / 10);
                        if (invoiceTaxpayerId.Length % 10 > 0)
                        {
                            m += 1;
                        }
                        for (int j = 0; j < m; j++)
                        {
                            footerSb.Append("  " + new String(invoiceTaxpayerId.Skip(j * 10).Take(10).ToArray()) + "\r\n");
                        }
                    }
                    //拼接订单信息
                    StringBuilder bottomSb = new StringBuilder();
                    // The two copy blocks are separate if statements, so the mode "正常打印外卖单" passes
                    // both tests and prints the delivery copy followed by the customer copy. A
                    // mode that names only one copy prints just that copy. bottomSb, declared
                    // above, is used only by this delivery block.
                    if (printSmallTicket.Contains("只打印配送联") || printSmallTicket.Contains("正常打印外卖单"))
                    {
                        //配送联
                        if (platformType == "koubei" || platformType == "口碑")
                        {
                          if(!string.IsNullOrEmpty(deliveryType))  PrintTextByPaperWidth("  给配送" + deliveryType + "\r\n", 40, 60);
                        }
                        else
                            PrintTextByPaperWidth("  给配送\r\n", 40, 60);
                        // Every PrintTextByPaperWidth call passes 60 as its last argument. The
                        // second argument varies by section: 24 for rules, times and column
                        // headers, 50 for the order-number lines, 32 for the store name and item
                        // list, and 40 elsewhere.
                        PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                        if (platformType == "口碑")
                        {
                            PrintTextByPaperWidth(" #" + orderNum + platformType + "点餐\r\n", 50, 60);
                        }
                        else if ((deliveryType != null) && (deliveryType != ""))
                        {
                            if (deliveryType == "ZITI")
                            {
                                PrintTextByPaperWidth(" #" + orderNum + platformType + "堂食\r\n", 50, 60);
                                PrintTextByPaperWidth("  台号:" + tableNum + "\r\n", 50, 60);
                            }
                            else if (deliveryType == "WAIDAI")
                            {
                                PrintTextByPaperWidth(" #" + orderNum + platformType + "自提\r\n", 50, 60);
                            }
                            else
                            {
                                PrintTextByPaperWidth(" #" + orderNum + platformType + "\r\n", 50, 60);
                            }
                        }
                        else
                        {
                            // isPhf is the text form of the order field, so only the text "1"
                            // selects the combined-order label. Any other value prints the plain
                            // order number and platform.
                            if (isPhf == "1")
                            {
                                PrintTextByPaperWidth(" #" + orderNum + platformType + "外卖-拼好饭\r\n", 50, 60);
                            }else
                            {
                                PrintTextByPaperWidth(" #" + orderNum + platformType + "\r\n", 50, 60);
                            }
                        }
                        // A store name of up to 10 characters prints on one line framed by
                        // asterisks. A longer name is wrapped into 10-character chunks, and only a
                        // leading asterisk is printed in front of the first chunk.
                        if (storeName.Length > 10)
                        {
                            // Line breaks are stripped only in this longer branch, so a name of 10
                            // characters or fewer prints as it is. The stripped text stays in
                            // storeName, which means the customer copy later uses the same text.
                            storeName = Regex.Replace(storeName, @"[\r\n]", "");
                            int n1 = (storeName.Length / 10);
                            if (storeName.Length % 10 > 0)
                            {
                                n1 += 1;
                            }
                            for (int j = 0; j < n1; j++)
                            {
                                remarkSb.Append("  " + new String(storeName.Skip(j * 10).Take(10).ToArray()) + "\r\n");
                            }
                            // Every chunk in remarkSb already ends with a line break, so the extra
                            // break here leaves a blank line after the store name.
                            PrintTextByPaperWidth("  *" + remarkSb.ToString() + "\r\n", 32, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  *" + storeName + "*\r\n", 32, 60);
                        }
                        PrintTextByPaperWidth("   " + "\r\n", 40, 60);
                        // With no scheduled time, the copy states that immediate delivery is
                        // wanted. Otherwise it prints a three-line block with the indented time on
                        // its own line between the two wording lines.
                        if (String.IsNullOrEmpty(timingDeliveryTime))
                        {
                            if ((deliveryType != null) && (deliveryType != ""))
                            {
                                if (deliveryType == "ZITI")
                                {
                                    PrintTextByPaperWidth("  期望立即取餐！\r\n", 40, 60);
                                }
                                else
                                {
                                    PrintTextByPaperWidth("  期望立即送达！\r\n", 40, 60);
                                }
                            }
                            else
                            {
                                PrintTextByPaperWidth("  期望立即送达！\r\n", 40, 60);
                            }
                        }
                        else
                        {
                            // The scheduled time is printed exactly as it came in ptime; it is not
                            // parsed or reformatted.
                            PrintTextByPaperWidth("  期望于\r\n", 40, 60);
                            PrintTextByPaperWidth("    " + timingDeliveryTime + "\r\n", 28, 60);
                            if ((deliveryType != null) && (deliveryType != ""))
                            {
                                if (deliveryType == "ZITI")
                                {
                                    PrintTextByPaperWidth("                 取餐\r\n", 40, 60);
                                }
                                else
                                {
                                    PrintTextByPaperWidth("                 送达\r\n", 40, 60);
                                }
                            }
                            else
                            {
                                PrintTextByPaperWidth("                 送达\r\n", 40, 60);
                            }
                        }

                        PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                        //下单时间和打印时间
                        PrintTextByPaperWidth("  下单时间:" + ctime + "\r\n", 24, 60);
                        // The print time comes from the local clock when this line is formatted,
                        // not from the order, so each call stamps its own time while the order
                        // time stays fixed.
                        PrintTextByPaperWidth("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
                        PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24, 60);
                        PrintTextByPaperWidth("  订单号:" + id + "\r\n", 24, 60);
                        PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                        // The footer built at the start, holding the remark, invoice title and tax
                        // number, is placed here between the order id and the customer block, and
                        // only on the delivery copy.
                        PrintTextByPaperWidth(footerSb.ToString(), 40, 60);
                        PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                        //打印小票客户地址
                        StringBuilder clientInfornationSb = new StringBuilder();
                        // The address must not be null. Regex.Replace throws on null input, which
                        // sends control to the inner catch after the earlier sections have already
                        // been passed to PrintTextByPaperWidth, and BeginPrint is never called.
                        address = Regex.Replace(address, @"[\n\r]", "");
                        if (address.Length > 10)
                        {
                            // This wraps with Substring instead of Skip and Take: while more than
                            // 10 characters remain, it cuts off the first 10. A 23-character
                            // address prints as 10, 10 and 3 characters; a 20-character one prints
                            // as 10 and 10, with the second line coming from the remainder check
                            // below.
                            while (address.Length > 10)
                            {
                                clientInfornationSb.Append("  " + address.Substring(0, 10) + "\r\n");
                                address = address.Substring(10);
                            }
                        }
                        // An address that is empty after stripping adds no line. The mobile,
                        // landline and name lines below are added regardless, even when those
                        // values are empty.
                        if (address.Length > 0)
                        {
                            clientInfornationSb.Append("  " + address + "\r\n");
                        }
                        //手机号和座机号
                        clientInfornationSb.Append("  " + mobile + "\r\n");
                        clientInfornationSb.Append("  " + tel + "\r\n");
                        //客户姓名
                        clientInfornationSb.Append("  " + name + "\r\n");
                        // The address, both phone numbers and the customer name are sent together
                        // in a single call.
                        PrintTextByPaperWidth(clientInfornationSb.ToString(), 40, 60);
                        PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                        //打印商品明细
                        StringBuilder itemHeadSb = new StringBuilder();
                        // The item header is a blank line plus the column titles between two
                        // rules. The titles are fixed text, not computed from the padding used
                        // below, so changing the quantity or amount column widths means adjusting
                        // this text by hand.
                        itemHeadSb.Append(" " + "\r\n");
                        itemHeadSb.Append("  --------------------------------\r\n");
                        itemHeadSb.Append("      品名    数量/重量      金额  \r\n");
                        itemHeadSb.Append("  --------------------------------\r\n");
                        PrintTextByPaperWidth(itemHeadSb.ToString(), 24, 60);
                        //循环商品
                        foreach (OnLineTakeOutOrderItemInfo onLineTakeOutOrderItemInfo in itemInfoList)
                        {
                            // itemName is converted with ToString and no null check, unlike
                            // foodProperty and unit. An item with no name therefore throws into
                            // the inner catch.
                            String itemName = onLineTakeOutOrderItemInfo.itemName.ToString();
                            // The food property is appended straight onto the name, with no
                            // separator, before wrapping, so it shares the 10-character lines. The
                            // unit is kept apart and printed after the last chunk only.
                            String foodProperty = (onLineTakeOutOrderItemInfo.foodProperty == null) ? "" : onLineTakeOutOrderItemInfo.foodProperty.ToString();
                            itemName = itemName + foodProperty;
                            string unit = (onLineTakeOutOrderItemInfo.unit == null) ? "" : onLineTakeOutOrderItemInfo.unit.ToString();
                            // The name wraps the same way as the address. Its last chunk carries
                            // the unit, and the five spaces appended after it start the next line,
                            // where the quantity goes.
                            if (itemName.Length > 10)
                            {
                                while (itemName.Length > 10)
                                {
                                    bottomSb.Append("  " + itemName.Substring(0, 10) + "\r\n");
                                    itemName = itemName.Substring(10);
                                }
                            }
                            // If the name is empty, no name line or indent is written, so the
                            // quantity line starts at the margin without the five-space indent.
                            if (itemName.Length > 0)
                            {
                                bottomSb.Append("  " + itemName + "  " + unit + "\r\n");
                                bottomSb.Append("     ");
                            }
                            //数量
                            String number = StringUtil.toString(onLineTakeOutOrderItemInfo.quantity);
                            // The quantity is right-aligned by adding two spaces for each
                            // character it falls short of 6. For example, "2" is short by 5, so it
                            // gets 10 spaces before "*2"; a quantity of six or more characters
                            // gets no padding.
                            if (number.Length < 6)
                            {
                                int a2 = 6 - number.Length;
                                for (int b2 = 0; b2 < a2; b2++)
                                {
                                    bottomSb.Append("  ");
                                }
                                bottomSb.Append("*").Append(number);
                            }
                            else
                            {
                                bottomSb.Append("*").Append(number);
                            }
                            bottomSb.Append(" ");
                            //总价
                            String amount = (Convert.ToDouble(onLineTakeOutOrderItemInfo.price) * Convert.ToDouble(onLineTakeOutOrderItemInfo.quantity)).ToString("F2");
                            if (amount.Length < 8)
                            {
                                int a3 = 8 - amount.Length;
                                for (int b3 = 0; b3 < a3; b3++)
                                {
                                    bottomSb.Append(" ");
                                }
                                bottomSb.Append(amount);
                            }
                            else
                            {
                                bottomSb.Append(amount);
                            }
                            bottomSb.Append("  " + "\r\n");

                            //详情
                            if (onLineTakeOutOrderItemInfo.itemType.ToString() == "1")
                            {
                                // For itemType "1", the details field holds a JSON array of
                                // objects, one per sub-item, printed under the parent line. A
                                // details value that is null or not such an array throws here,
                                // into the inner catch.
                                List<JObject> jsonObjek = JsonConvert.DeserializeObject<List<JObject>>(onLineTakeOutOrderItemInfo.details.ToString());
                                foreach (JObject jo in jsonObjek)
                                {
                                    //品名
                                    string skuName = jo["skuName"].ToString();
                                    // foodProperty and unit may be missing from a sub-item and
                                    // then count as empty. skuName, quantity and price must be
                                    // present, because indexing a missing key gives null and the
                                    // ToString call on it throws.
                                    string foodProperty1 = jo["foodProperty"] == null ? "" : jo["foodProperty"].ToString();
                                    skuName = skuName + foodProperty1;
                                    string unit1 = jo["unit"] == null ? "" : jo["unit"].ToString();
                                    // Sub-item names wrap in 10-character chunks like the parent
                                    // name but with a four-space indent. The 15 spaces after the
                                    // last chunk push the sub-item quantity further right than the
                                    // parent's.
                                    if (skuName.Length > 10)
                                    {
                                        while (skuName.Length > 10)
                                        {
                                            bottomSb.Append("    " + skuName.Substring(0, 10) + "\r\n");
                                            skuName = skuName.Substring(10);
                                        }
                                    }
                                    if (skuName.Length > 0)
                                    {
                                        bottomSb.Append("    " + skuName + "  " + unit1 + "\r\n");
                                        bottomSb.Append("               ");
                                    }
                                    //数量
                                    String number1 = StringUtil.toString(jo["quantity"].ToString());
                                    // Sub-item quantities get one space per missing character
                                    // instead of two, and are followed by three spaces instead of
                                    // one. A quantity of "3" therefore gets 5 spaces and prints as
                                    // "     *3".
                                    if (number1.Length < 6)
                                    {
                                        int a2 = 6 - number1.Length;
                                        for (int b2 = 0; b2 < a2; b2++)
                                        {
                                            bottomSb.Append(" ");
                                        }
                                        bottomSb.Append("*").Append(number1);
                                    }
                                    else
                                    {
                                        bottomSb.Append("*").Append(number1);
                                    }
                                    bottomSb.Append("   ");
                                    //总价
                                    String amount1 = (Convert.ToDouble(jo["price"].ToString()) * Convert.ToDouble(jo["quantity"].ToString())).ToString("F2");

                                    // The sub-item total is computed from the JSON price and
                                    // quantity text and padded to 8 characters, in the same way as
                                    // the parent total.
                                    if (amount1.Length < 8)
                                    {
                                        int a3 = 8 - amount1.Length;
                                        for (int b3 = 0; b3 < a3; b3++)
                                        {
                                            bottomSb.Append(" ");
                                        }
                                        bottomSb.Append(amount1);
                                    }
                                    else
                                    {

                                        bottomSb.Append(amount1);
                                    }

                                    bottomSb.Append(" " + "\r\n");
                                }
                            }
                        }

                        // All item lines, including sub-item lines, are collected in bottomSb and
                        // sent in one call after the loop.
                        PrintTextByPaperWidth(bottomSb.ToString(), 32, 60);



                        //总金额
                        StringBuilder bossHeadSb = new StringBuilder();
                        // This block lists the delivery fee and each discount, then the discount
                        // total from the first amount entry, and closes with a row of asterisks.
                        bossHeadSb.Append("  ---------------其它-------------\r\n");
                        bossHeadSb.Append("  " + "\r\n");
                        //配送费 >0
                        if (UtilValidate.isNotEmpty(amountInfoList[0].deliveryFee) && !"0".Equals(amountInfoList[0].deliveryFee))
                        {
                            // The test above skips the fee only when it is empty or equals the
                            // string "0". The fee is then left-padded to 10 characters after fixed
                            // spacing, so a value such as "5.00" gets 6 leading spaces.
                            bossHeadSb.Append("  " + "配送费" + "                " + StringUtil.toString(amountInfoList[0].deliveryFee).PadLeft(10, ' ') + "\r\n");
                        }
                        //优惠明细
                        if (UtilValidate.isNotEmpty(discountInfoList))
                        {
                            // Each discount name is bracketed and laid out according to its
                            // length, and its amount follows. Whether the amount shares the name's
                            // last line depends on which length band the name falls in.
                            foreach (OnLineTakeOutOrderDiscountInfo onLineTakeOutOrderDiscountInfo in discountInfoList)
                            {
                                string discountName = onLineTakeOutOrderDiscountInfo.discountName;
                                // Two trailing spaces are added before PadLeft(5), so spaces go in
                                // front only when the amount itself is under 3 characters. For
                                // example, "3" becomes "3  " and then "  3  ", while "12.50" stays
                                // "12.50  ".
                                string amount1 = onLineTakeOutOrderDiscountInfo.amount + "  ";
                                // A name of up to 15 characters fits on one bracketed line, and
                                // the amount is appended to that same line. A null name throws
                                // here, into the inner catch.
                                if (discountName.Length <= 15)
                                {
                                    bossHeadSb.Append("[" + StringUtil.toString(discountName) + "]");
                                }
                                else
                                {
                                    // From 16 to 30 characters, the first 10 go on one line and
                                    // the rest, closed by the bracket, on the next, with the
                                    // amount after it. For example, an 18-character name splits
                                    // into 10 and 8.
                                    if (discountName.Length > 15 && discountName.Length <= 30)
                                    {
                                        var discountNameStart = discountName;
                                        var discountNameAfter = discountNameStart.Substring(0, 10);
                                        var discountNameEnd = discountName.Substring(10, discountName.ToString().Length - 10);
                                        bossHeadSb.Append("[" + StringUtil.toString(discountNameAfter) + "\r\n");
                                        bossHeadSb.Append("  " + StringUtil.toString(discountNameEnd) + "]");
                                    }
                                    else
                                    {
                                        // From 31 to 40 characters the split is the same, but a
                                        // line break follows the closing bracket, so the amount
                                        // prints on a line of its own.
                                        if (discountName.Length > 30 && discountName.Length <= 40)
                                        {
                                            var discountNameStart = discountName;
                                            var discountNameAfter = discountNameStart.Substring(0, 10);
                                            var discountNameEnd = discountName.Substring(10, discountName.ToString().Length - 10);
                                            bossHeadSb.Append("[" + StringUtil.toString(discountNameAfter) + "\r\n");
                                            bossHeadSb.Append("  " + StringUtil.toString(discountNameEnd) + "]" + "\r\n");
                                        }
                                        else
                                        {
                                            // A name longer than 40 characters is printed whole on
                                            // one bracketed line, with the amount on the following
                                            // line.
                                            bossHeadSb.Append("[" + StringUtil.toString(discountName) + "]" + "\r\n");
                                        }
                                    }
                                }
                                bossHeadSb.Append(StringUtil.toString(amount1).PadLeft(5, ' ') + "\r\n");
                            }
                        }
                        // The discount total is printed as given in the first amount entry. It is
                        // not summed from the discount list above, so the two show whatever the
                        // inputs contain.
                        bossHeadSb.Append("  优惠合计:               " + amountInfoList[0].discountAmount + "\r\n");
                        bossHeadSb.Append("  ********************************\r\n");
                        PrintTextByPaperWidth(bossHeadSb.ToString(), 24, 60);
                        StringBuilder bossBottomSb = new StringBuilder();

                        // The goods price comes from the sumMoney argument, not from the item
                        // totals. It is parsed as a double and shown with two decimals, so "30"
                        // prints as "30.00", and a null string converts to 0.
                        String priceStr = " " +
                            "商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                        if (priceStr.Length < 20)
                        {
                            for (int a1 = 0; a1 < 20 - priceStr.Length; a1++)
                            {
                                bossBottomSb.Append("");
                            }
                        }
                        bossBottomSb.Append(" ");
                        bossBottomSb.Append(priceStr + "\r\n");

                        PrintTextByPaperWidth(bossBottomSb.ToString(), 40, 60);
                        //实收
                        bossBottomSb = new StringBuilder("");
                        bossBottomSb.Append("  ");
                        StringBuilder BossBottomSbHead = new StringBuilder("(" + payType + ")" + StringUtil.toString(amountInfoList[0].actualAmount));
                        if (BossBottomSbHead.Length < 14)
                        {
                            for (int a2 = 0; a2 < 14 - priceStr.Length; a2++)
                            {
                                bossBottomSb.Append(" ");
                            }
                        }
                        // payType is fixed to the online-payment label at the top of the method.
                        // This line therefore always shows that label in brackets, then the actual
                        // amount from the first amount entry, then 元.
                        bossBottomSb.Append("(" + payType + ")");
                        bossBottomSb.Append(StringUtil.toString(amountInfoList[0].actualAmount) + "元\r\n");
                        PrintTextByPaperWidth(bossBottomSb.ToString(), 40, 60);
                        // Four blank lines end the delivery copy and leave space before the
                        // customer copy or the barcode section.
                        StringBuilder footerAdSb = new StringBuilder();
                        footerAdSb.Append(" " + "\r\n");
                        footerAdSb.Append(" " + "\r\n");
                        footerAdSb.Append(" " + "\r\n");
                        footerAdSb.Append(" " + "\r\n");
                        PrintTextByPaperWidth(footerAdSb.ToString(), 40, 60);
                    }
                    // The customer copy repeats the delivery copy's heading, store name, times,
                    // items and price sections. It leaves out the expected-time block, the order
                    // id line, the remark and invoice footer, and the customer address and phone
                    // block.
                    if (printSmallTicket.Contains("只打印客户联") || printSmallTicket.Contains("正常打印外卖单"))
                    {
                        //用户联
                        PrintTextByPaperWidth("  给客户" + "\r\n", 40, 60);
                        PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                        if (platformType == "口碑")
                        {
                            PrintTextByPaperWidth(" #" + orderNum + platformType + "点餐\r\n", 50, 60);
                        }
                        else if ((deliveryType != null) && (deliveryType != ""))
                        {
                            if (deliveryType == "ZITI")
                            {
                                PrintTextByPaperWidth(" #" + orderNum + platformType + "堂食\r\n", 50, 60);
                                PrintTextByPaperWidth("  台号:" + tableNum + "\r\n", 50, 60);
                            }
                            else if (deliveryType == "WAIDAI")
                            {
                                PrintTextByPaperWidth(" #" + orderNum + platformType + "自提\r\n", 50, 60);
                            }
                            else
                            {
                                PrintTextByPaperWidth(" #" + orderNum + platformType + "\r\n", 50, 60);
                            }
                        }
                        else
                        {
                            // A combined order is labelled with asterisks on this copy, instead of
                            // the dash form used on the delivery copy.
                            if (isPhf == "1")
                            {
                                PrintTextByPaperWidth("  **  #" + orderNum + platformType + "外卖**拼好饭\r\n", 50, 60);
                            }else
                            {
                                PrintTextByPaperWidth(" #" + orderNum + platformType + "\r\n", 50, 60);
                            }
                        }
                        // When both copies print, storeName has already been stripped of line
                        // breaks by the delivery copy; stripping it again changes nothing.
                        if (storeName.Length > 10)
                        {
                            storeName = Regex.Replace(storeName, @"[\r\n]", "");
                            int n1 = (storeName.Length / 10);
                            if (storeName.Length % 10 > 0)
                            {
                                n1 += 1;
                            }
                            // When both copies print, remarkSb still holds the delivery copy's
                            // chunks. Clearing it first stops the store name from being printed
                            // twice.
                            remarkSb.Clear();
                            for (int j = 0; j < n1; j++)
                            {
                                remarkSb.Append("  " + new String(storeName.Skip(j * 10).Take(10).ToArray()) + "\r\n");
                            }
                            PrintTextByPaperWidth("  *" + remarkSb.ToString() + "\r\n", 32, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  *" + storeName + "*\r\n", 32, 60);
                        }
                        PrintTextByPaperWidth("   " + "\r\n", 40, 60);
                        PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                        //下单时间和打印时间
                        PrintTextByPaperWidth("  下单时间:" + ctime + "\r\n", 24, 60);
                        PrintTextByPaperWidth("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
                        PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24, 60);
                        // No order id line follows here, unlike on the delivery copy.
                        PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

                        
                        //打印商品明细
                        StringBuilder itemHeadSb = new StringBuilder();
                        itemHeadSb.Append(" " + "\r\n");
                        itemHeadSb.Append("  --------------------------------\r\n");
                        itemHeadSb.Append("      品名    数量/重量      金额  \r\n");
                        itemHeadSb.Append("  --------------------------------\r\n");
                        PrintTextByPaperWidth(itemHeadSb.ToString(), 24, 60);
                        //循环商品
                        StringBuilder itemBodySb = new StringBuilder();
                        // Items are rebuilt into a new builder with the same layout and the same
                        // parsing rules as on the delivery copy, so each copy gets its own item
                        // text.
                        foreach (OnLineTakeOutOrderItemInfo onLineTakeOutOrderItemInfo in itemInfoList)
                        {
                            String itemName = onLineTakeOutOrderItemInfo.itemName.ToString();
                            String foodProperty = (onLineTakeOutOrderItemInfo.foodProperty == null) ? "" : onLineTakeOutOrderItemInfo.foodProperty.ToString();
                            itemName = itemName + foodProperty;
                            string unit = (onLineTakeOutOrderItemInfo.unit == null) ? "" : onLineTakeOutOrderItemInfo.unit.ToString();
                            if (itemName.Length > 10)
                            {
                                while (itemName.Length > 10)
                                {
                                    itemBodySb.Append("  " + itemName.Substring(0, 10) + "\r\n");
                                    itemName = itemName.Substring(10);
                                }
                            }
                            if (itemName.Length > 0)
                            {
                                itemBodySb.Append("  " + itemName + "  " + unit + "\r\n");
                                itemBodySb.Append("     ");
                            }
                            //数量
                            String number = StringUtil.toString(onLineTakeOutOrderItemInfo.quantity);
                            if (number.Length < 6)
                            {
                                int a2 = 6 - number.Length;
                                for (int b2 = 0; b2 < a2; b2++)
                                {
                                    itemBodySb.Append("  ");
                                }
                                itemBodySb.Append("*").Append(number);
                            }
                            else
                            {
                                itemBodySb.Append("*").Append(number);
                            }
                            itemBodySb.Append(" ");
                            //总价
                            String amount = (Convert.ToDouble(onLineTakeOutOrderItemInfo.price) * Convert.ToDouble(onLineTakeOutOrderItemInfo.quantity)).ToString("F2");
                            if (amount.Length < 8)
                            {
                                int a3 = 8 - amount.Length;
                                for (int b3 = 0; b3 < a3; b3++)
                                {
                                    itemBodySb.Append(" ");
                                }
                                itemBodySb.Append(amount);
                            }
                            else
                            {
                                itemBodySb.Append(amount);
                            }
                            itemBodySb.Append("  " + "\r\n");

                            //详情
                            if (onLineTakeOutOrderItemInfo.itemType.ToString() == "1")
                            {
                                List<JObject> jsonObjek = JsonConvert.DeserializeObject<List<JObject>>(onLineTakeOutOrderItemInfo.details.ToString());
                                foreach (JObject jo in jsonObjek)
                                {
                                    //品名
                                    string skuName = jo["skuName"].ToString();
                                    string foodProperty1 = jo["foodProperty"] == null ? "" : jo["foodProperty"].ToString();
                                    skuName = skuName + foodProperty1;
                                    string unit1 = jo["unit"] == null ? "" : jo["unit"].ToString();
                                    if (skuName.Length > 10)
                                    {
                                        while (skuName.Length > 10)
                                        {
                                            itemBodySb.Append("    " + skuName.Substring(0, 10) + "\r\n");
                                            skuName = skuName.Substring(10);
                                        }
                                    }
                                    if (skuName.Length > 0)
                                    {
                                        itemBodySb.Append("    " + skuName + "  " + unit1 + "\r\n");
                                        itemBodySb.Append("               ");
                                    }
                                    //数量
                                    String number1 = StringUtil.toString(jo["quantity"].ToString());
                                    if (number1.Length < 6)
                                    {
                                        int a2 = 6 - number1.Length;
                                        for (int b2 = 0; b2 < a2; b2++)
                                        {
                                            itemBodySb.Append(" ");
                                        }
                                        itemBodySb.Append("*").Append(number1);
                                    }
                                    else
                                    {
                                        itemBodySb.Append("*").Append(number1);
                                    }
                                    itemBodySb.Append("   ");
                                    //总价
                                    String amount1 = (Convert.ToDouble(jo["price"].ToString()) * Convert.ToDouble(jo["quantity"].ToString())).ToString("F2");

                                    if (amount1.Length < 8)
                                    {
                                        int a3 = 8 - amount1.Length;
                                        for (int b3 = 0; b3 < a3; b3++)
                                        {
                                            itemBodySb.Append(" ");
                                        }
                                        itemBodySb.Append(amount1);
                                    }
                                    else
                                    {

                                        itemBodySb.Append(amount1);
                                    }

                                    itemBodySb.Append(" " + "\r\n");
                                }
                            }
                        }

                        // The customer item list is sent in one call, as on the delivery copy.
                        PrintTextByPaperWidth(itemBodySb.ToString(), 32, 60);



                        //总金额
                        StringBuilder bossHeadSb = new StringBuilder();
                        // The other-charges block applies exactly the same fee, discount and total
                        // rules as the delivery copy.
                        bossHeadSb.Append("  ---------------其它-------------\r\n");
                        bossHeadSb.Append("  " + "\r\n");
                        //配送费 >0
                        if (UtilValidate.isNotEmpty(amountInfoList[0].deliveryFee) && !"0".Equals(amountInfoList[0].deliveryFee))
                        {
                            bossHeadSb.Append("  " + "配送费" + "                " + StringUtil.toString(amountInfoList[0].deliveryFee).PadLeft(10, ' ') + "\r\n");
                        }
                        //优惠明细
                        if (UtilValidate.isNotEmpty(discountInfoList))
                        {
                            foreach (OnLineTakeOutOrderDiscountInfo onLineTakeOutOrderDiscountInfo in discountInfoList)
                            {
                                string discountName = onLineTakeOutOrderDiscountInfo.discountName;
                                string amount1 = onLineTakeOutOrderDiscountInfo.amount + "  ";
                                if (discountName.Length <= 15)
                                {
                                    bossHeadSb.Append("[" + StringUtil.toString(discountName) + "]");
                                }
                                else
                                {
                                    if (discountName.Length > 15 && discountName.Length <= 30)
                                    {
                                        var discountNameStart = discountName;
                                        var discountNameAfter = discountNameStart.Substring(0, 10);
                                        var discountNameEnd = discountName.Substring(10, discountName.ToString().Length - 10);
                                        bossHeadSb.Append("[" + StringUtil.toString(discountNameAfter) + "\r\n");
                                        bossHeadSb.Append("  " + StringUtil.toString(discountNameEnd) + "]");
                                    }
                                    else
                                    {
                                        if (discountName.Length > 30 && discountName.Length <= 40)
                                        {
                                            var discountNameStart = discountName;
                                            var discountNameAfter = discountNameStart.Substring(0, 10);
                                            var discountNameEnd = discountName.Substring(10, discountName.ToString().Length - 10);
                                            bossHeadSb.Append("[" + StringUtil.toString(discountNameAfter) + "\r\n");
                                            bossHeadSb.Append("  " + StringUtil.toString(discountNameEnd) + "]" + "\r\n");
                                        }
                                        else
                                        {
                                            bossHeadSb.Append("[" + StringUtil.toString(discountName) + "]" + "\r\n");
                                        }
                                    }
                                }
                                bossHeadSb.Append(StringUtil.toString(amount1).PadLeft(5, ' ') + "\r\n");
                            }
                        }
                        bossHeadSb.Append("  优惠合计:               " + amountInfoList[0].discountAmount + "\r\n");
                        bossHeadSb.Append("  ********************************\r\n");
                        PrintTextByPaperWidth(bossHeadSb.ToString(), 24, 60);
                        StringBuilder bossBottomSb = new StringBuilder();

                        String priceStr = " " +
                            "商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                        if (priceStr.Length < 20)
                        {
                            for (int a1 = 0; a1 < 20 - priceStr.Length; a1++)
                            {
                                bossBottomSb.Append("");
                            }
                        }
                        bossBottomSb.Append(" ");
                        bossBottomSb.Append(priceStr + "\r\n");

                        PrintTextByPaperWidth(bossBottomSb.ToString(), 40, 60);
                        //实收
                        bossBottomSb = new StringBuilder("");
                        bossBottomSb.Append("  ");
                        StringBuilder BossBottomSbHead = new StringBuilder("(" + payType + ")" + StringUtil.toString(amountInfoList[0].actualAmount));
                        if (BossBottomSbHead.Length < 14)
                        {
                            for (int a2 = 0; a2 < 14 - priceStr.Length; a2++)
                            {
                                bossBottomSb.Append(" ");
                            }
                        }
                        bossBottomSb.Append("(" + payType + ")");
                        bossBottomSb.Append(StringUtil.toString(amountInfoList[0].actualAmount) + "元\r\n");
                        // The customer copy ends with the actual-amount line and has no blank-line
                        // trailer of its own; the blank lines appended in the barcode section
                        // follow it.
                        PrintTextByPaperWidth(bossBottomSb.ToString(), 40, 60);
                    }
                    //订单二维码
                    StringBuilder barCodeSb = new StringBuilder();
                    // The barcode is drawn only when the flag text is exactly "打印" and the two
                    // version strings on AttrationItem are both non-empty, equal to each other and
                    // one of the values listed below. In every other case, only blank lines are
                    // appended here.
                    if (barCode == "打印")
                    {
                        if (!string.IsNullOrEmpty(AttrationItem.cDllVersion) && !string.IsNullOrEmpty(AttrationItem.posDllVersion))
                        {
                            if (AttrationItem.cDllVersion == AttrationItem.posDllVersion && (AttrationItem.posDllVersion == "1.0.1.42" || AttrationItem.posDllVersion == "1.0.1.42_REL" || AttrationItem.posDllVersion == "2.0.1.1" || AttrationItem.posDllVersion == "2.0.1.1_REL" || AttrationItem.posDllVersion == "3, 0, 0, 22"
                            || AttrationItem.posDllVersion == "3, 0, 0, 22_REL" || AttrationItem.posDllVersion == "1.0.0.2" || AttrationItem.posDllVersion == "1.0.0.2_REL" || AttrationItem.posDllVersion == "10.20.6.9" || AttrationItem.posDllVersion == "10.20.6.9_REL" || AttrationItem.posDllVersion == "1.0.1.41" || AttrationItem.posDllVersion == "1.0.1.41_REL"))
                            {

                                // A blank line is sent first, then doNotPrintTakeBarCode is
                                // called. After that, the order id is appended to the same builder
                                // and goes out with the trailing blank lines in the call below.
                                barCodeSb.Append(" " + "\r\n");
                                PrintTextByPaperWidth(barCodeSb.ToString(), 24, 60);
                                // doNotPrintTakeBarCode receives a fixed path-like prefix together
                                // with the order id from the first order entry.
                                doNotPrintTakeBarCode(@"zy\TAKE", id);
                                barCodeSb.Append(" " + "\r\n");
                                barCodeSb.Append("  " + orderList[0].id.ToString());
                            }
                           
                        }
                    }
                    barCodeSb.Append(" " + "\r\n");
                    barCodeSb.Append(" " + "\r\n");
                    barCodeSb.Append(" " + "\r\n");
                    barCodeSb.Append(" " + "\r\n");
                    barCodeSb.Append(" " + "\r\n");
                    barCodeSb.Append(" " + "\r\n");
                    // The status of this final call is the only drawing result that is checked.
                    // 240 is the value this method treats as success, both here and from
                    // BeginPrint.
                    int pageDrawStatus = PrintTextByPaperWidth(barCodeSb.ToString(), 40, 60);
                    // This waits up to 60 one-second tries for the shared printer flag. If it
                    // stays busy the whole time, the receipt is not printed, an error is logged,
                    // the user is told, and nothing is recorded.
                    for (int i = 0; i < 60; i++)
                    {
                        if (!isPrint)   //加锁保证没打印完一个订单再进行后面的线程们公用打印机打印
                        {
                            isPrint = true;
                            // The drawing status is checked only after the flag has been taken, so
                            // a drawing failure also releases the flag before showing its dialog.
                            if (pageDrawStatus == 240)
                            {
                                // BeginPrint(0) is the call whose status decides success. Only
                                // when it returns 240 does the method go on to BeginPrint(8) and
                                // record the order.
                                int printTicketStatus = BeginPrint(0);
                                if (printTicketStatus == 240)
                                {
                                    // The flag is released before the second BeginPrint call and
                                    // the recording. Every failure path also resets it before
                                    // returning, and the exception handlers clear it too.
                                    isPrint = false;
                                    // The result of BeginPrint(8) is not checked.
                                    BeginPrint(8);
                                    // The platform label is mapped to a short code by substring
                                    // tests in this order, and the first match wins. A label that
                                    // matches none of them is passed on unchanged.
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
                                    // The order is recorded with the id and both times taken
                                    // directly from orderList[0], plus the mapped platform code,
                                    // and the method then returns without any further waiting.
                                    OnLinePrintWaiMai(orderList[0].id.ToString(), platformType, orderList[0].ctime, orderList[0].ptime);
                                    return;
                                }
                                else
                                {
                                    // Both statuses are logged, so the log shows which of the two
                                    // stages failed.
                                    logger.Error("PrintTicket printTakeOutDbTicket：打印状态为:" + printTicketStatus + "," + pageDrawStatus);
                                    // The dialog is shown while this method runs, so the calling
                                    // thread waits until the user closes it; the flag is released first.
                                    isPrint = false;
                                    NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                                    return;
                                }
                            }
                            else
                            {
                                // A drawing status other than 240 skips BeginPrint altogether.
                                // Here the dialog comes before the log entry, the reverse of the
                                // order in the branch above.
                                isPrint = false;
                                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                                logger.Error("PrintTicket printTakeOutDbTicket 设置状态为:" + pageDrawStatus);
                                return;
                            }
                        }
                        else
                        {
                            // While another print holds the flag, this thread sleeps one second
                            // per try, so it can block for about a minute before giving up.
                            Thread.Sleep(1000);
                        }
                    }
                    // This is reached only when the printer stayed busy for all 60 tries. The flag
                    // is left to the thread that holds it.
                    printerBusy("printTakeOutDbTicket", id);

                }
                catch (Exception ex)
                {

                    // Any exception from layout, parsing or the print calls is logged with its
                    // full text and not rethrown, so the caller sees a normal return.
                    isPrint = false;
                    logger.Error("PrintTicket printTakeOutDbTicket catch:" + ex.ToString());
                }
            }
            catch (Exception ex)
            {

                // This catch handles failures before the inner try, such as an empty or null
                // orderList, and logs the same message prefix as the inner catch.
                isPrint = false;
                logger.Error("PrintTicket printTakeOutDbTicket catch:" + ex.ToString());
            }


        }

    }
}
