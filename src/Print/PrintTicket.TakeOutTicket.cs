/*
 * Prints takeout order receipts by sending text line by line through PrintTextByPaperWidth and
 * then starting the job with BeginPrint. printTakeOutTicket parses a JSON message with header,
 * user, productList and discountList sections, and prints two copies. The first is a delivery copy
 * with the address, contact, remark and invoice lines; the second is a customer copy that reuses
 * the item, fee and payment text built for the first. printTakeOutBuyerTicket prints only the
 * customer copy, from an order dictionary with upper-case keys and separate item and discount
 * lists. Both methods lay out columns with fixed-width padding and 10-character wrapping, and
 * claim the shared isPrint flag before calling BeginPrint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PosCommons.CommonMethod;
using PosCommons.NetWork;
using NLog;
using PosCommons.UI;
using PosCommons.Database;
using System.Threading;
 
namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        #region 外卖下单完成 打印小票
        /// <summary>
        /// 外卖打印机打印小票
        /// </summary>
        /// <param name="mqMsg">mq消息</param>
        public static void printTakeOutTicket(String mqMsg)
        {
            // The whole body runs inside this try, so any exception is logged and clears isPrint
            // instead of reaching the caller. That includes a missing key, a null field or a
            // non-numeric amount. No dialog is shown on that path.
            try
            {
                //设置打印机转动方向
                PrintTicket.SetUSBPrinterDirection(0);
                PrintTicket.SetTakeupMotorDirection(0);
                PrintTicket.SetPrintContrast(5);

                // The message must be a JSON object whose values are arrays of objects, and each
                // key names a section. Only element 0 of header and user is read, while every
                // element of productList and discountList becomes a row. Keys with other names are
                // ignored.
                Dictionary<string, List<Dictionary<string, Object>>> obj2 = JsonTools.DeserializeObject<Dictionary<string, List<Dictionary<string, Object>>>>(mqMsg);
                // Fields are collected into these locals during the section loop and used only
                // after it, so nothing is printed until every section has been read. A section
                // missing from the message leaves its fields empty.
                string platOrderId = String.Empty;
                string platfNameS = String.Empty;
                string poiName = String.Empty;
                string orderIndex = String.Empty;
                string expectSendTime = String.Empty;
                string orderStartTime = String.Empty;
                string orderBuyerRemark = string.Empty;
                string buyerName = String.Empty;
                string buyerMobile = String.Empty;
                string buyerTelephone = String.Empty;
                string province = String.Empty;
                string city = String.Empty;
                string district = String.Empty;
                string buyerFullAddress = String.Empty;
                string orderPayType = string.Empty;//支付类别
                // The item rows are built once here and printed in both the delivery copy and the
                // customer copy.
                StringBuilder product = new StringBuilder();
                // Starts with the 其它 divider. Header fees are added when the header section is
                // reached and discount rows when discountList is, so the enumeration order of the
                // sections decides which of them comes first.
                StringBuilder other = new StringBuilder();

                string sumMoney = string.Empty;
                string subtractMoney = string.Empty;
                string receivedMoney = string.Empty;
                string isFavorite = string.Empty;
                string orderPreDeliveryTime = string.Empty;
                string orderAgingType = string.Empty;
                string orderInvoiceTitle = string.Empty;
                string orderInvoiceContent = string.Empty;

                string tableName = string.Empty;
                string isPhf = string.Empty;
                other.Append("  ---------------其它-------------\r\n");
                // Section order does not affect the fields, because each branch writes only its
                // own variables, but it does affect the order of rows in other.
                foreach (KeyValuePair<string, List<Dictionary<string, Object>>> pair in obj2)
                {
                    if (obj2.ContainsKey(pair.Key) && "header".Equals(pair.Key))
                    {
                        // Replace works on substrings, so a platform code is swapped for its
                        // display name wherever it occurs. Later checks compare against the
                        // display text, which means a koubei code ends up matching 口碑.
                        platfNameS = StringUtil.toString(pair.Value[0]["platform"]).Replace("baidu", "百度外卖").Replace("jdhome", "京东到家")
                                                          .Replace("douyin", "抖音").Replace("eleme", "饿了么").Replace("meituan", "美团外卖").Replace("diancan","点餐").Replace("koubei", "口碑");
                        // Reads without a ContainsKey guard require the key to exist: a missing
                        // one throws KeyNotFoundException and ends in the catch. Only
                        // orderBuyerRemark and isFavorite are optional in this section.
                        platOrderId = StringUtil.toString(pair.Value[0]["platOrderId"]);
                        poiName = StringUtil.toString(pair.Value[0]["poiName"]);
                        orderIndex = StringUtil.toString(pair.Value[0]["orderIndex"]);
                        expectSendTime = StringUtil.toString(pair.Value[0]["expectSendTime"]);
                        orderStartTime = StringUtil.toString(pair.Value[0]["orderStartTime"]);
                        if (pair.Value[0].ContainsKey("orderBuyerRemark")) orderBuyerRemark = StringUtil.toString(pair.Value[0]["orderBuyerRemark"]);
                        if (pair.Value[0].ContainsKey("isFavorite")) isFavorite = StringUtil.toString(pair.Value[0]["isFavorite"]);
                        orderPreDeliveryTime = string.IsNullOrEmpty(pair.Value[0]["orderPreDeliveryTime"].ToString()) ? "" : StringUtil.toString(pair.Value[0]["orderPreDeliveryTime"]);
                        orderPayType = StringUtil.toString(pair.Value[0]["orderPayType"]);
                        orderAgingType = StringUtil.toString(pair.Value[0]["orderAgingType"]);
                        orderInvoiceTitle = StringUtil.toString(pair.Value[0]["orderInvoiceTitle"]);
                        orderInvoiceContent = StringUtil.toString(pair.Value[0]["orderInvoiceContent"]);
                        tableName = StringUtil.toString(pair.Value[0]["tableName"]);
                        isPhf = StringUtil.toString(pair.Value[0]["isPhf"]);

                        #region 转换支付类别
                        // Only the exact string "1" prints as 货到付款; any other value, including
                        // empty, prints as 在线支付.
                        if (orderPayType.Equals("1"))
                        {
                            orderPayType = "货到付款";
                        }
                        else
                        {
                            orderPayType = "在线支付";
                        }
                        #endregion

                        #region 配送费 包装费
                        // A fee line is added only when the value is not empty and is not equal to
                        // the string "0". The amount is right-aligned in ten characters, so "5"
                        // becomes nine spaces followed by "5".
                        if (UtilValidate.isNotEmpty(pair.Value[0]["orderFreightMoney"]) && !"0".Equals(pair.Value[0]["orderFreightMoney"]))
                        {
                            other.Append("  配送费                " + StringUtil.toString(pair.Value[0]["orderFreightMoney"]).PadLeft(10, ' ') + "\r\n");
                        }
                        if (UtilValidate.isNotEmpty(pair.Value[0]["packagingMoney"]) && !"0".Equals(pair.Value[0]["packagingMoney"]))
                        {
                            other.Append("  包装费                " + StringUtil.toString(pair.Value[0]["packagingMoney"]).PadLeft(10, ' ') + "\r\n");
                        }
                        #endregion

                        sumMoney = StringUtil.toString(pair.Value[0]["orderBuyerPayableMoney"]);//订单总金额
                        subtractMoney = StringUtil.toString(pair.Value[0]["orderOriginPrice"]);
                    }
                    else if (obj2.ContainsKey(pair.Key) && "user".Equals(pair.Key))
                    {
                        // buyerMobile and buyerTelephone are optional; the other user keys must be
                        // present or the read throws.
                        buyerName = StringUtil.toString(pair.Value[0]["buyerFullName"]);
                        if (pair.Value[0].ContainsKey("buyerMobile")) buyerMobile = StringUtil.toString(pair.Value[0]["buyerMobile"]);
                        if (pair.Value[0].ContainsKey("buyerTelephone")) buyerTelephone = StringUtil.toString(pair.Value[0]["buyerTelephone"]);
                        province = StringUtil.toString(pair.Value[0]["province"]);
                        city = StringUtil.toString(pair.Value[0]["city"]);
                        district = StringUtil.toString(pair.Value[0]["district"]);
                        buyerFullAddress = StringUtil.toString(pair.Value[0]["buyerFullAddress"]);
                    }
                    else if (obj2.ContainsKey(pair.Key) && "productList".Equals(pair.Key))
                    {
                        // Each item becomes a wrapped name block followed by one row holding the
                        // quantity and the line total.
                        foreach (Dictionary<string, Object> productInfo in pair.Value)
                        {
                            // FOOD_PROPERTY is appended to skuName with no separator, and a null
                            // property adds nothing.
                            string name = productInfo["skuName"].ToString()+(productInfo["FOOD_PROPERTY"] == null ? "" : productInfo["FOOD_PROPERTY"].ToString());
                            string unit = productInfo["unit"].ToString();

                            //如果长度大于10 缩减菜名
                            if (name.Length > 10)
                            {
                                // The name is cut into 10-character lines while more than 10
                                // characters remain, and the last piece (1 to 10 characters)
                                // carries the unit. A 23-character name prints as 10, 10, then 3
                                // characters plus the unit; a 20-character name prints as 10, then
                                // 10 plus the unit.
                                for (; name.Length > 10; name = name.Substring(10))
                                {
                                    product.Append("  " + name.Substring(0, 10) + "\r\n");
                                }
                            }
                            // For an empty name, neither the name line nor the 15-space indent is
                            // written, so the quantity row starts at the left edge.
                            if (name.Length > 0)
                            {
                                product.Append("  " + name + "  " + unit + "\r\n");
                                product.Append("               ");
                            }
                            string quantity = StringUtil.toString(productInfo["quantity"]);
                            // The quantity is right-aligned so that "*" plus the quantity ends at
                            // a fixed column: "2" gets five spaces, then "*2". At six or more
                            // characters no padding is added and the rest of the row shifts right.
                            if (quantity.Length < 6)
                            {
                                for (int i = 0; i < 6 - quantity.Length; i++)
                                {
                                    product.Append(" ");
                                }
                                product.Append("*").Append(quantity);
                            }
                            else
                            {
                                product.Append("*").Append(quantity);
                            }

                            product.Append("   ");
                            string price = (Convert.ToDouble(productInfo["price"]) * Convert.ToDouble(productInfo["quantity"])).ToString("F2");
                            if (price.Length < 8)
                            {
                                for (int i = 0; i < 8 - price.Length; i++)
                                {
                                    product.Append(" ");
                                }
                                product.Append(price);
                            }
                            else
                            {
                                product.Append(price);
                            }
                            product.Append(" \r\n");
                        }
                    }
                    else if (obj2.ContainsKey(pair.Key) && "discountList".Equals(pair.Key))
                    {
                        // Each discount prints its code in brackets and then its amount. How the
                        // code is split decides whether the amount lands on the same line as the
                        // closing bracket.
                        foreach (Dictionary<string, Object> orderDiscount in pair.Value)
                        {
                            string discountCode = orderDiscount["discountCode"].ToString();
                            string discountPrice = orderDiscount["discountPrice"].ToString();
                            // A code of up to 15 characters stays on one line, and because no line
                            // break follows "]", the amount is printed right after it.
                            if (discountCode.Length <= 15)
                            {
                                other.Append("[" + StringUtil.toString(discountCode) + "]");
                            }
                            else if (discountCode.Length > 15 && discountCode.Length <= 30)
                            {
                                // For 16 to 30 characters, the first 10 go after "[" and the rest
                                // go on a second line indented by two spaces, with the amount
                                // still following "]" on that line. A 20-character code splits
                                // into 10 and 10.
                                string tempCode = discountCode;
                                string discountCodeFir = tempCode.Substring(0, 10);
                                string discountCodeSec = discountCode.Substring(10, discountCode.ToString().Length - 10);
                                
                                other.Append("[" + StringUtil.toString(discountCodeFir) + "\r\n");
                                other.Append("  " + StringUtil.toString(discountCodeSec)+ "]");
                            }
                            else if (discountCode.Length > 30 && discountCode.Length <= 40)
                            {
                                // For 31 to 40 characters the split is the same, but "]" is
                                // followed by a line break, so the amount gets its own line.
                                string tempCode = discountCode;
                                string discountCodeFir = tempCode.Substring(0, 10);
                                string discountCodeSec = discountCode.Substring(10, discountCode.ToString().Length - 10);
                                other.Append("[" + StringUtil.toString(discountCodeFir) + "\r\n");
                                other.Append("  " + StringUtil.toString(discountCodeSec) + "]\r\n");
                                
                            }
                            else
                            {
                                // A code longer than 40 characters is printed whole inside
                                // brackets, followed by a line break.
                                other.Append("[" + StringUtil.toString(discountCode) + "]\r\n");
                            }
                            // The amount is right-aligned in five characters, so "3" becomes four
                            // spaces followed by "3"; longer values are not cut.
                            other.Append(StringUtil.toString(discountPrice).PadLeft(5, ' ') + "\r\n");
                        } 
                    }
                }
                // Collects the remark block: the favourite-store line, the remark, the invoice
                // title and the tax number. It is printed only in the delivery copy.
                StringBuilder builder = new StringBuilder();
                // The region parts are joined without separators in front of the street address.
                buyerFullAddress = province + city + district + buyerFullAddress;
                if (!string.IsNullOrEmpty(isFavorite))
                {
                    isFavorite = "收藏门店:" + isFavorite;
                    builder.Append("  " + isFavorite + "\r\n");
                }
                // With no remark, the 备注 label is still printed, and an empty line follows it
                // because the label text already ends in a line break.
                if (string.IsNullOrEmpty(orderBuyerRemark))
                {
                    orderBuyerRemark = "备注:\r\n";
                    builder.Append("  " + orderBuyerRemark + "\r\n");
                }
                else
                {
                    orderBuyerRemark = "备注:" + orderBuyerRemark;
                    //返回不包含换行标志的副本
                    orderBuyerRemark = System.Text.RegularExpressions.Regex.Replace(orderBuyerRemark, @"[\r\n]", "");
                    // The remark, with its label and with line breaks removed, is printed in
                    // 10-character lines. The line count is the length divided by 10, rounded up:
                    // a 15-character string gives count 2, with lines of 10 and 5 characters.
                    int count = orderBuyerRemark.Length / 10;
                    if (orderBuyerRemark.Length % 10 > 0)
                    {
                        count += 1;
                    }
                    for (int i = 0; i < count; i++)
                    {
                        // Skip and Take return fewer than 10 characters on the last pass instead
                        // of throwing, so no bounds check is needed for the final short line.
                        builder.Append("  " + new String(orderBuyerRemark.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                // The invoice title and the tax number are printed only when present, each wrapped
                // the same way as the remark.
                if (string.IsNullOrEmpty(orderInvoiceTitle))
                {
                }
                else
                {
                    orderInvoiceTitle = "发票:" + orderInvoiceTitle;
                    //返回不包含换行标志的副本
                    orderInvoiceTitle = System.Text.RegularExpressions.Regex.Replace(orderInvoiceTitle, @"[\r\n]", "");
                    int count = orderInvoiceTitle.Length / 10;
                    if (orderInvoiceTitle.Length % 10 > 0)
                    {
                        count += 1;
                    }
                    for (int i = 0; i < count; i++)
                    {
                        builder.Append("  " + new String(orderInvoiceTitle.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                if (string.IsNullOrEmpty(orderInvoiceContent))
                {
                }
                else
                {
                    orderInvoiceContent = "税号:" + orderInvoiceContent;
                    //返回不包含换行标志的副本
                    orderInvoiceContent = System.Text.RegularExpressions.Regex.Replace(orderInvoiceContent, @"[\r\n]", "");
                    int count = orderInvoiceContent.Length / 10;
                    if (orderInvoiceContent.Length % 10 > 0)
                    {
                        count += 1;
                    }
                    for (int i = 0; i < count; i++)
                    {
                        builder.Append("  " + new String(orderInvoiceContent.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                StringBuilder s = new StringBuilder();
                // Both the code and its display name are accepted here. For this platform,
                // ORDER_AGING_TYPE is read from TAKEAWAY_ORDER_HEADER by platform order id, with
                // single quotes doubled inside the literal, and appended to the heading. If no row
                // comes back, the heading line is not printed at all.
                if (platfNameS == "koubei" || platfNameS == "口碑")
                {
                    String sql = "select ORDER_AGING_TYPE from TAKEAWAY_ORDER_HEADER where PLAT_ORDER_ID = '" + platOrderId.Replace("'", "''") + "'";
                    DataBase database = new DataBase();
                    DataTable dt = database.GetDataTable(sql);
                    if (dt != null && dt.Rows.Count > 0) PrintTextByPaperWidth("  给配送"+dt.Rows[0][0].ToString()+"\r\n", 40, 60);
                }else
                PrintTextByPaperWidth("  给配送\r\n", 40, 60);
                // The delivery copy continues with the shop name, the expected delivery time, the
                // order and print times, the order number, and then the remark block.
                PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                PrintTextByPaperWidth("     **" + poiName + "**\r\n", 24, 60);
                PrintTextByPaperWidth("   \r\n", 40, 60);
                // An empty orderPreDeliveryTime prints the 期望立即送达 line; otherwise the time is
                // printed between two label lines.
                if (string.IsNullOrEmpty(orderPreDeliveryTime))
                {
                    PrintTextByPaperWidth("  期望立即送达！\r\n", 40, 60);
                }
                else
                {
                    PrintTextByPaperWidth("  期望于\r\n", 40, 60);
                    PrintTextByPaperWidth("    " + orderPreDeliveryTime + "\r\n", 28, 60);
                    PrintTextByPaperWidth("                 送达\r\n", 40, 60);
                }
                PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                PrintTextByPaperWidth("  下单时间:" + orderStartTime + "\r\n", 24, 60);
                // The print time is read from DateTime.Now at this point, and the customer copy
                // reads it again later, so the two copies can show different seconds.
                PrintTextByPaperWidth("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
                PrintTextByPaperWidth("  打印模式:手动外卖打印小票\r\n", 24, 60);
                PrintTextByPaperWidth("  订单号:" + platOrderId + "\r\n", 24, 60);
                PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

                //订单配送备注信息
                PrintTextByPaperWidth(builder.ToString(), 40, 60);

                // The address and contact block is printed with the delivery copy only; the
                // customer copy leaves it out.
                StringBuilder productInfoBuilder = new StringBuilder();
                productInfoBuilder.Append("  -------------------------------\r\n");
                //收货地址字符串替换换行\r符号
                buyerFullAddress = System.Text.RegularExpressions.Regex.Replace(buyerFullAddress, @"[\n\r]", "");
                if (buyerFullAddress.Length > 10)
                {
                    for (; buyerFullAddress.Length > 10; buyerFullAddress = buyerFullAddress.Substring(10))
                    {
                        productInfoBuilder.Append("  " + buyerFullAddress.Substring(0, 10) + "\r\n");
                    }
                }
                if (buyerFullAddress.Length > 0)
                {
                    productInfoBuilder.Append("  " + buyerFullAddress + "\r\n");
                }
                
                //添加用户地址信息
                productInfoBuilder.Append("  " + buyerMobile + "\r\n");
                // These contact lines, like the mobile line before them, are printed even when the
                // value is empty.
                productInfoBuilder.Append("  " + buyerTelephone + "\r\n");
                productInfoBuilder.Append("  " + buyerName + "\r\n");
                productInfoBuilder.Append("  -------------------------------\r\n");

                PrintTextByPaperWidth(productInfoBuilder.ToString(), 40, 60);
                
                //添加订单详情列表
                StringBuilder productBuilder = new StringBuilder();
                // This item column header is built again in the customer copy before product is
                // reprinted there.
                productBuilder.Append(" \r\n");
                productBuilder.Append("  ********************************\r\n");
                productBuilder.Append("  --------------------------------\r\n");
                productBuilder.Append("      品名    数量/重量      金额  \r\n");
                productBuilder.Append("  --------------------------------\r\n");
                PrintTextByPaperWidth(productBuilder.ToString(), 24, 60);
                PrintTextByPaperWidth(product.ToString(), 24, 60);

                //添加折扣列表
                other.Append("  ********************************\r\n");
                // The asterisk row appended just above becomes part of other itself, so it appears
                // again when other is reprinted in the customer copy.
                PrintTextByPaperWidth(other.ToString(), 24, 60);

                //添加订单统计信息
                StringBuilder payAll = new StringBuilder();
                string productPriceTemp = "          " + "商品价格:" + Convert.ToDouble(subtractMoney).ToString("F2");
                // Padding is added only when the text is shorter than 20 characters. The ten
                // spaces plus "商品价格:9.50" give 19 characters and one space of padding; "35.00"
                // gives exactly 20 and no padding. Ten more spaces are always added after that.
                if (productPriceTemp.Length < 20)
                {
                    for (int i = 0; i < 20 - productPriceTemp.Length; i++)
                    {
                        payAll.Append(" ");
                    }
                }
                payAll.Append("          ");
                payAll.Append(productPriceTemp + "\r\n");
                PrintTextByPaperWidth(payAll.ToString(), 40, 60);
                

                // payAll is replaced here, so from now on it holds only the payment line. That
                // line is all the customer copy later reprints from it; the 商品价格 line appears only
                // on the delivery copy.
                payAll = new StringBuilder("");
                payAll.Append("    ");
                StringBuilder onlineBuilder = new StringBuilder("(" + orderPayType + ")" + sumMoney);
                if (onlineBuilder.Length < 14)
                {
                    for (int i = 0; i < 14 - productPriceTemp.Length; i++)
                    {
                        payAll.Append(" ");
                    }
                }
                // The printed line is four spaces, the pay type in parentheses, then sumMoney as
                // received followed by 元, for example "    (在线支付)25.00元".
                payAll.Append("(" + orderPayType + ")");
                payAll.Append(sumMoney + "元\r\n");
                PrintTextByPaperWidth(payAll.ToString(), 40, 60);
                
                //添加空白行
                StringBuilder paperBlank = new StringBuilder();
                // Nine blank lines separate the delivery copy from the customer copy.
                paperBlank.Append(" \r\n");
                paperBlank.Append(" \r\n");
                paperBlank.Append(" \r\n");
                paperBlank.Append(" \r\n");
                paperBlank.Append(" \r\n");
                paperBlank.Append(" \r\n");
                paperBlank.Append(" \r\n");
                paperBlank.Append(" \r\n");
                paperBlank.Append(" \r\n");
                PrintTextByPaperWidth(paperBlank.ToString(), 40, 60);


                //2017-10-19 为打印两张小票添加的
                PrintTextByPaperWidth("  给客户\r\n", 40, 60);
                // The customer copy reuses product, other and payAll from above, and leaves out
                // the address, contact, remark and invoice lines.
                PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                // The heading suffix is chosen in this order. The 口碑 platform comes first. Next
                // comes a non-empty orderAgingType: ZITI prints 堂食 plus a table-name line, WAIDAI
                // prints 自提, and any other value prints no suffix. Otherwise, isPhf equal to "1"
                // adds 拼好饭 after 外卖, and every remaining case prints 外卖 alone.
                if (platfNameS == "口碑")
                {
                    PrintTextByPaperWidth("  **  #" + orderIndex + platfNameS + "点餐**\r\n", 40, 60);
                }
                else if(orderAgingType != null &&orderAgingType != "")
                {
                    if (orderAgingType == "ZITI")
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platfNameS + "堂食**\r\n", 40, 60);
                        PrintTextByPaperWidth("  台号:" + tableName + "\r\n", 40, 60);
                    }
                    else if (orderAgingType == "WAIDAI")
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platfNameS + "自提**\r\n", 40, 60);
                    }
                    else
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platfNameS + "**\r\n", 40, 60);
                    }
                }
                else
                {
                    if (isPhf == "1")
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platfNameS + "外卖**拼好饭\r\n", 40, 60);
                    }
                    else
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platfNameS + "外卖**\r\n", 40, 60);
                    }
                }
                PrintTextByPaperWidth("     **" + poiName + "**\r\n", 24, 60);
                PrintTextByPaperWidth("   \r\n", 40, 60);
                PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                PrintTextByPaperWidth("  下单时间:" + orderStartTime + "\r\n", 24, 60);
                PrintTextByPaperWidth("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
                PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24, 60);
                PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

                StringBuilder paperBlank2 = new StringBuilder();
                paperBlank2.Append(" \r\n");
                paperBlank2.Append("  ********************************\r\n");
                paperBlank2.Append("  --------------------------------\r\n");
                paperBlank2.Append("      品名    数量/重量      金额  \r\n");
                paperBlank2.Append("  --------------------------------\r\n");
                PrintTextByPaperWidth(paperBlank2.ToString(), 24, 60);
                PrintTextByPaperWidth(product.ToString(), 24, 60);

                //添加折扣列表
                PrintTextByPaperWidth(other.ToString(), 24, 60);
                PrintTextByPaperWidth(payAll.ToString(), 40, 60);

                //添加空白行
                StringBuilder paperBlank3 = new StringBuilder();
                paperBlank3.Append(" \r\n");
                paperBlank3.Append(" \r\n");
                paperBlank3.Append(" \r\n");
                paperBlank3.Append(" \r\n");
                paperBlank3.Append(" \r\n");
                paperBlank3.Append(" \r\n");

                // Only the return value of this last call is checked; the values returned by the
                // earlier PrintTextByPaperWidth calls are not used.
                int result = PrintTextByPaperWidth(paperBlank3.ToString(), 40, 60);
                // Waits up to 60 seconds, one second per pass, for the shared isPrint flag to
                // clear. The pass that finds it clear claims it and returns, so two tickets are
                // never started at once. If the flag never clears, the loop ends without calling
                // BeginPrint and leaves the flag to the call that holds it.
                for (int i = 0; i < 60; i++)
                {
                    if (!isPrint)
                    {
                        isPrint = true;
                        // BeginPrint is attempted only when that value is 240. Any other value
                        // releases the flag, shows the driver dialog and returns.
                        if (result == 240)
                        {
                            int status = 0;
                            // BeginPrint(0) must return 240 for BeginPrint(8) to be called.
                            // isPrint is released before BeginPrint(8), so a waiting caller can
                            // claim the flag while that call is still running.
                            status = BeginPrint(0);
                            if (status == 240)
                            {
                                isPrint = false;
                                BeginPrint(8);
                                return;
                            }
                            else
                            {
                                // Both status values are logged, and the flag is released before
                                // the dialog is shown.
                                logger.Error("PrintTicket printTakeOutTicket：打印状态为:" + status.ToString() + "," + result.ToString());
                                isPrint = false;
                                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                                return;
                            }
                        }
                        else
                        {
                            isPrint = false;
                            NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                            logger.Error("PrintTicket printTakeOutTicket 设置状态为:" + result.ToString());
                            return;
                        }
                    }
                    Thread.Sleep(1000);
                }
                // Reached only after all 60 passes found the flag held. The method name and the
                // platform order id are passed along.
                printerBusy("printTakeOutTicket", platOrderId);
            }
            catch (Exception e)
            {
                // Any exception releases isPrint and is logged with its full text; no dialog is
                // shown on this path.
                isPrint = false;
                logger.Error("PrintTicket printTakeOutTicket catch:" + e.ToString());
            }
        }
        #endregion

        /// <summary>
        /// 外卖打印客户的小票
        /// </summary>
        /// <param name="orderHeaderAndUser">头部信息</param>
        /// <param name="orderItemList">商品列表</param>
        /// <param name="orderDiscountList">折扣</param>
        /// <param name="sumMoney">订单总金额</param>
        /// <param name="subtractMoney">节省金额</param>
        /// <param name="receivedMoney">实收金额</param>
        public static void printTakeOutBuyerTicket(Dictionary<string, Object> orderHeaderAndUser, List<Dictionary<string, Object>> orderItemList, 
                                                         List<Dictionary<string, Object>> orderDiscountList, string sumMoney, string subtractMoney, string receivedMoney)
        {
            // Prints the same layout as the customer copy of printTakeOutTicket, but header fields
            // come from a dictionary with upper-case keys, and items and discounts from separate
            // lists. All header reads happen before the first line is printed, so a missing key
            // throws KeyNotFoundException into the catch with no ticket text sent.
            try
            {
                //设置打印机转动方向
                PrintTicket.SetUSBPrinterDirection(0);
                PrintTicket.SetTakeupMotorDirection(0);
                PrintTicket.SetPrintContrast(5);
                //2017-10-19为打印两张小票添加的,打印用户自己的小票
                string platformName = StringUtil.toString(orderHeaderAndUser["PLATFORM"]);
                string shopName = StringUtil.toString(orderHeaderAndUser["POI_NAME"]);
                string orderIndex = StringUtil.toString(orderHeaderAndUser["ORDER_INDEX"]);
                string expectSendTime = StringUtil.toString(orderHeaderAndUser["EXPECT_SEND_TIME"]);
                string orderStartTime = StringUtil.toString(orderHeaderAndUser["ORDER_START_TIME"]);
                string orderBuyerRemark = StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_REMARK"]);
                string buyerName = StringUtil.toString(orderHeaderAndUser["BUYER_FULL_NAME"]);
                string buyerMobile = string.Empty;
                // BUYER_MOBILE and BUYER_TELEPHONE are the only optional header keys. Buyer name,
                // contact, address, remark and expected send time are read but do not appear on
                // this ticket, and their keys are still required.
                if (orderHeaderAndUser.ContainsKey("BUYER_MOBILE")) buyerMobile = StringUtil.toString(orderHeaderAndUser["BUYER_MOBILE"]);
                string buyerTelephone = string.Empty;
                if (orderHeaderAndUser.ContainsKey("BUYER_TELEPHONE")) buyerTelephone = StringUtil.toString(orderHeaderAndUser["BUYER_TELEPHONE"]);
                string province = StringUtil.toString(orderHeaderAndUser["PROVINCE"]);
                string city = StringUtil.toString(orderHeaderAndUser["CITY"]);
                string district = StringUtil.toString(orderHeaderAndUser["DISTRICT"]);
                string buyerFullAddress = StringUtil.toString(orderHeaderAndUser["BUYER_FULL_ADDRESS"]);
                string orderPayType = StringUtil.toString(orderHeaderAndUser["ORDER_PAY_TYPE"]);//支付类别
                string orderAgingType = StringUtil.toString(orderHeaderAndUser["ORDER_AGING_TYPE"]);
                string tableName = StringUtil.toString(orderHeaderAndUser["TABLE_NAME"]);
                string isPhf = StringUtil.toString(orderHeaderAndUser["IS_PHF"]);
                #region 转换支付类别
                // Only the exact string "1" prints as 货到付款; anything else prints as 在线支付.
                if (orderPayType.Equals("1"))
                {
                    orderPayType = "货到付款";

                }
                else
                {
                    orderPayType = "在线支付";
                }
                #endregion
                buyerFullAddress = province + city + district + buyerFullAddress;

                // The customer copy starts here. Its lines match the second part of
                // printTakeOutTicket, except that the item rows and the other section are built in
                // this method.
                PrintTextByPaperWidth("  给客户\r\n", 40, 60);
                PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                // The heading rules are the same as in printTakeOutTicket: 口碑 first, then a
                // non-empty ORDER_AGING_TYPE with the ZITI and WAIDAI cases, then IS_PHF equal to
                // "1", and otherwise the plain 外卖 heading.
                if (platformName == "口碑")
                {
                    PrintTextByPaperWidth("  **  #" + orderIndex + platformName + "点餐**\r\n", 40, 60);
                }
                else if (orderAgingType != null && orderAgingType != "")
                {
                    if (orderAgingType == "ZITI")
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platformName + "堂食**\r\n", 40, 60);
                        PrintTextByPaperWidth("  台号:" + tableName + "\r\n", 40, 60);
                    }
                    else if (orderAgingType == "WAIDAI")
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platformName + "自提**\r\n", 40, 60);
                    }
                    else
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platformName + "**\r\n", 40, 60);
                    }
                }
                else
                {
                    if (isPhf == "1")
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platformName + "外卖**拼好饭\r\n", 40, 60);
                    }
                    else
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platformName + "外卖**\r\n", 40, 60);
                    }
                }
                PrintTextByPaperWidth("     **" + shopName + "**\r\n", 24, 60);
                PrintTextByPaperWidth("   \r\n", 40, 60);
                PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                PrintTextByPaperWidth("  下单时间:" + orderStartTime + "\r\n", 24, 60);
                PrintTextByPaperWidth("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
                PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24, 60);
                PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

                StringBuilder paperBlank2 = new StringBuilder();
                paperBlank2.Append(" \r\n");
                paperBlank2.Append("  ********************************\r\n");
                paperBlank2.Append("  --------------------------------\r\n");
                paperBlank2.Append("      品名    数量/重量      金额  \r\n");
                paperBlank2.Append("  --------------------------------\r\n");
                PrintTextByPaperWidth(paperBlank2.ToString(), 24, 60);
                //添加订单详情列表
                StringBuilder productBuilder = new StringBuilder();
                // Item rows use the same layout as in printTakeOutTicket: 10-character name lines
                // with the unit on the last one, then the quantity right-aligned after "*" in six
                // columns, then the line total in eight.
                foreach (Dictionary<string, Object> productInfo in orderItemList)
                {
                    string skuName = productInfo["SKU_NAME"].ToString() + (productInfo["FOOD_PROPERTY"] == null ? "" : productInfo["FOOD_PROPERTY"].ToString());
                    // A null UNIT prints nothing after the name, just as a null FOOD_PROPERTY adds
                    // nothing to it.
                    string skuUnit = productInfo["UNIT"] == null ? "" : productInfo["UNIT"].ToString();
                    //如果长度大于10 缩减菜名
                    if (skuName.Length > 10)
                    {
                        for (; skuName.Length > 10; skuName = skuName.Substring(10))
                        {
                            productBuilder.Append("  " + skuName.Substring(0, 10) + "\r\n");
                        }
                    }
                    if (skuName.Length > 0)
                    {
                        productBuilder.Append("  " + skuName + "  " + skuUnit + "\r\n");
                        productBuilder.Append("               ");
                    }
                    string quality = StringUtil.toString(productInfo["QUANTITY"]);
                    if (quality.Length < 6)
                    {
                        for (int i = 0; i < 6 - quality.Length; i++)
                        {
                            productBuilder.Append(" ");
                        }
                        productBuilder.Append("*").Append(quality);
                    }
                    else
                    {
                        productBuilder.Append("*").Append(quality);
                    }
                    productBuilder.Append("   ");
                    // The line total is PRICE times QUANTITY with two decimals; a non-numeric
                    // value throws into the catch.
                    string price = (Convert.ToDouble(productInfo["PRICE"]) * Convert.ToDouble(productInfo["QUANTITY"])).ToString("F2");
                    if (price.Length < 8)
                    {
                        for (int i = 0; i < 8 - price.Length; i++)
                        {
                            productBuilder.Append(" ");
                        }
                        productBuilder.Append(price);
                    }
                    else
                    {
                        productBuilder.Append(price);
                    }
                    productBuilder.Append(" \r\n");
               }

                PrintTextByPaperWidth(productBuilder.ToString(), 24, 60);

                //添加折扣列表
                StringBuilder otherBuilder = new StringBuilder();
                otherBuilder.Append("  ---------------其它-------------\r\n");
                // Unlike printTakeOutTicket, a blank line follows the divider here, and the fee
                // lines are always written before any discount rows.
                otherBuilder.Append("  \r\n");
                //配送费的位置
                if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) && !"0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]))
                {
                    otherBuilder.Append("  配送费                " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
                }
                if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) && !"0".Equals(orderHeaderAndUser["PACKAGING_MONEY"]))
                {
                    otherBuilder.Append("  包装费                " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
                }
                //满减券优惠内容
                if (UtilValidate.isNotEmpty(orderDiscountList))
                {
                    // The discount loop runs only when UtilValidate.isNotEmpty accepts the list.
                    foreach (Dictionary<string, Object> orderDiscount in orderDiscountList)
                    {
                        string discountCode = orderDiscount["DISCOUNT_CODE"].ToString();
                        // Two spaces are appended to the amount before it is padded to five, so
                        // "3" becomes "  3  ". A null DISCOUNT_PRICE leaves just the two spaces,
                        // which are padded to five spaces.
                        string discountPrice = orderDiscount["DISCOUNT_PRICE"]?.ToString() + "  ";
                        // The code splitting matches printTakeOutTicket. Up to 15 characters stay
                        // on one line with the amount after "]". From 16 to 40 the code splits
                        // after 10 characters, with a line break after "]" only for 31 to 40.
                        // Longer codes are printed whole.
                        if (discountCode.Length <= 15)
                        {
                            otherBuilder.Append("[" + StringUtil.toString(discountCode) + "]");
                        }
                        else if (discountCode.Length > 15 && discountCode.Length <= 30)
                        {
                            string tempCode = discountCode;
                            string discountCodeFir = tempCode.Substring(0, 10);
                            string discountCodeSec = discountCode.Substring(10, discountCode.ToString().Length - 10);

                            otherBuilder.Append("[" + StringUtil.toString(discountCodeFir) + "\r\n");
                            otherBuilder.Append("  " + StringUtil.toString(discountCodeSec) + "]");
                        }
                        else if (discountCode.Length > 30 && discountCode.Length <= 40)
                        {
                            string tempCode = discountCode;
                            string discountCodeFir = tempCode.Substring(0, 10);
                            string discountCodeSec = discountCode.Substring(10, discountCode.ToString().Length - 10);
                            otherBuilder.Append("[" + StringUtil.toString(discountCodeFir) + "\r\n");
                            otherBuilder.Append("  " + StringUtil.toString(discountCodeSec) + "]\r\n");

                        }
                        else
                        {
                            otherBuilder.Append("[" + StringUtil.toString(discountCode) + "]\r\n");
                        }
                        otherBuilder.Append(StringUtil.toString(discountPrice).PadLeft(5, ' ') + "\r\n");
                    }
                }
                otherBuilder.Append("  ********************************\r\n");
                PrintTextByPaperWidth(otherBuilder.ToString(), 24, 60);

                //添加订单统计信息
                StringBuilder payBuilder = new StringBuilder();
                // The 商品价格 line here shows the sumMoney argument with two decimals, while the
                // payment line shows ORDER_BUYER_PAYABLE_MONEY from the header. An empty or
                // non-numeric sumMoney throws into the catch.
                string productTemp = "          " + "商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                if (productTemp.Length < 20)
                {
                    for (int i = 0; i < 20 - productTemp.Length; i++)
                    {
                        payBuilder.Append(" ");
                    }
                }
                payBuilder.Append("          ");
                payBuilder.Append(productTemp + "\r\n");
                PrintTextByPaperWidth(payBuilder.ToString(), 40, 60);

                // payBuilder is replaced so that the payment line is printed without the 商品价格
                // line.
                payBuilder = new StringBuilder("");
                payBuilder.Append("    ");
                StringBuilder onlineBuilder = new StringBuilder("(" + orderPayType + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));
                if (onlineBuilder.Length < 14)
                {
                    for (int i = 0; i < 14 - productTemp.Length; i++)
                    {
                        payBuilder.Append(" ");
                    }
                }
                // The output looks like "    (在线支付)25.00元", with the amount taken as text from the
                // header.
                payBuilder.Append("(" + orderPayType + ")");
                payBuilder.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元\r\n");
                PrintTextByPaperWidth(payBuilder.ToString(), 40, 60);
                

                //添加空白行
                StringBuilder paperBlank3 = new StringBuilder();
                paperBlank3.Append(" \r\n");
                paperBlank3.Append(" \r\n");
                paperBlank3.Append(" \r\n");
                paperBlank3.Append(" \r\n");
                paperBlank3.Append(" \r\n");
                paperBlank3.Append(" \r\n");

                // Only this final call's return value decides whether BeginPrint is attempted.
                int result = PrintTextByPaperWidth(paperBlank3.ToString(), 40, 60);
                // Waits up to 60 seconds for the shared isPrint flag, as in printTakeOutTicket. If
                // it never clears, BeginPrint is not called.
                for (int i = 0; i < 60; i++)
                {
                    if (!isPrint)
                    {
                        isPrint = true;
                        if (result == 240)
                        {
                            int status = 0;
                            status = BeginPrint(0);
                            if (status == 240)
                            {
                                isPrint = false;
                                BeginPrint(8);
                                return;
                            }
                            else
                            {
                                logger.Error("PrintTicket printTakeOutBuyerTicket：打印状态为:" + status.ToString() + "," + result.ToString());
                                isPrint = false;
                                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                                return;
                            }
                        }
                        else
                        {
                            isPrint = false;
                            NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                            logger.Error("PrintTicket printTakeOutBuyerTicket 设置状态为:" + result.ToString());
                            return;
                        }
                    }
                    Thread.Sleep(1000);
                }
                // orderIndex is passed here, since this method reads no platform order id.
                printerBusy("printTakeOutBuyerTicket", orderIndex);
            }
            catch (Exception e)
            {
                // Any exception releases isPrint and is logged with its full text; no dialog is
                // shown.
                isPrint = false;
                logger.Error("PrintTicket printTakeOutBuyerTicket catch:" + e.ToString());
            }
        }
    }
}
