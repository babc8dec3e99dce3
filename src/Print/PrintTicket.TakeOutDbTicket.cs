/*
 * Builds and sends a takeout order receipt from a header dictionary, item rows and discount rows.
 * It prints up to two copies, chosen by the printSmallTicket option: a delivery copy with remark,
 * invoice, address and buyer contact, and a customer copy without them. Header fields are first
 * read into null-safe strings, then each copy is written as a series of PrintTextByPaperWidth
 * calls whose fixed-width text is built by hand padding and ten-character wrapping. An optional
 * order barcode and closing blank lines follow, then printing is started under the shared isPrint
 * flag and, on success, printWaiMai is called with a platform code mapped from the platform name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PosCommons.UI;
using System.Threading;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Management;
using Newtonsoft.Json;
using PosCommons.CommonMethod;
using Newtonsoft.Json.Linq;
using PosCommons.Model.UserModel;
using NLog;
using System.Text.RegularExpressions;
using System.Linq;

namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        #region 外卖订单打印
        /// <summary>
        /// 外卖订单打印
        /// </summary>
        public static void printTakeOutDbTicket(Dictionary<string, object> orderHeaderAndUser, List<Dictionary<string, object>> orderItemList, List<Dictionary<string, object>> orderDiscountList,
    string sumMoney, string totalActivityAmount, string subtractMoney, string receivedMoney, string manualTakeOrdersStatus, string printSmallTicket, string barCode)
        {
            // The whole body is guarded, so a missing dictionary key, a non-numeric amount or
            // malformed item JSON ends in the catch block, which logs and clears isPrint instead
            // of throwing to the caller.
            try
            {
                // Only an exact match skips everything; the copy sections below test
                // printSmallTicket with Contains, so a value such as 正常打印外卖单 selects both copies.
                if (printSmallTicket == "不打印外卖单")
                {
                    return;
                }
                // Every header field here is read the same way: a missing key or a null value
                // becomes an empty string, so later string checks never see null. Fields read
                // later with a direct indexer, such as the fees and the payable amount, throw on a
                // missing key instead.
                string PLATFORM = orderHeaderAndUser.ContainsKey("PLATFORM") ? orderHeaderAndUser["PLATFORM"] == null ? "" : orderHeaderAndUser["PLATFORM"].ToString() : "";
                string POI_NAME = orderHeaderAndUser.ContainsKey("POI_NAME") ? orderHeaderAndUser["POI_NAME"] == null ? "" : orderHeaderAndUser["POI_NAME"].ToString() : "";
                string ORDER_INDEX = orderHeaderAndUser.ContainsKey("ORDER_INDEX") ? orderHeaderAndUser["ORDER_INDEX"] == null ? "" : orderHeaderAndUser["ORDER_INDEX"].ToString() : "";
                string EXPECT_SEND_TIME = orderHeaderAndUser.ContainsKey("EXPECT_SEND_TIME") ? orderHeaderAndUser["EXPECT_SEND_TIME"] == null ? "" : orderHeaderAndUser["EXPECT_SEND_TIME"].ToString() : "";
                string ORDER_START_TIME = orderHeaderAndUser.ContainsKey("ORDER_START_TIME") ? orderHeaderAndUser["ORDER_START_TIME"] == null ? "" : orderHeaderAndUser["ORDER_START_TIME"].ToString() : "";
                string ORDER_BUYER_REMARK = orderHeaderAndUser.ContainsKey("ORDER_BUYER_REMARK") ? orderHeaderAndUser["ORDER_BUYER_REMARK"] == null ? "" : orderHeaderAndUser["ORDER_BUYER_REMARK"].ToString() : "";
                string IS_FAVORITE = orderHeaderAndUser.ContainsKey("IS_FAVORITE") ? orderHeaderAndUser["IS_FAVORITE"] == null ? "" : orderHeaderAndUser["IS_FAVORITE"].ToString() : "";

                // Buyer, address and invoice fields feed only the delivery copy; the customer copy
                // prints none of them.
                string BUYER_FULL_NAME = orderHeaderAndUser.ContainsKey("BUYER_FULL_NAME") ? orderHeaderAndUser["BUYER_FULL_NAME"] == null ? "" : orderHeaderAndUser["BUYER_FULL_NAME"].ToString() : "";
                string BUYER_MOBILE = orderHeaderAndUser.ContainsKey("BUYER_MOBILE") ? orderHeaderAndUser["BUYER_MOBILE"] == null ? "" : orderHeaderAndUser["BUYER_MOBILE"].ToString() : "";
                string BUYER_TELEPHONE = orderHeaderAndUser.ContainsKey("BUYER_TELEPHONE") ? orderHeaderAndUser["BUYER_TELEPHONE"] == null ? "" : orderHeaderAndUser["BUYER_TELEPHONE"].ToString() : "";
                string PROVINCE = orderHeaderAndUser.ContainsKey("PROVINCE") ? orderHeaderAndUser["PROVINCE"] == null ? "" : orderHeaderAndUser["PROVINCE"].ToString() : "";
                string CITY = orderHeaderAndUser.ContainsKey("CITY") ? orderHeaderAndUser["CITY"] == null ? "" : orderHeaderAndUser["CITY"].ToString() : "";
                string DISTRICT = orderHeaderAndUser.ContainsKey("DISTRICT") ? orderHeaderAndUser["DISTRICT"] == null ? "" : orderHeaderAndUser["DISTRICT"].ToString() : "";
                string BUYER_FULL_ADDRESS = orderHeaderAndUser.ContainsKey("BUYER_FULL_ADDRESS") ? orderHeaderAndUser["BUYER_FULL_ADDRESS"] == null ? "" : orderHeaderAndUser["BUYER_FULL_ADDRESS"].ToString() : "";
                string ORDER_PAY_TYPE = orderHeaderAndUser.ContainsKey("ORDER_PAY_TYPE") ? orderHeaderAndUser["ORDER_PAY_TYPE"] == null ? "" : orderHeaderAndUser["ORDER_PAY_TYPE"].ToString() : "";
                string ORDER_AGING_TYPE = orderHeaderAndUser.ContainsKey("ORDER_AGING_TYPE") ? orderHeaderAndUser["ORDER_AGING_TYPE"] == null ? "" : orderHeaderAndUser["ORDER_AGING_TYPE"].ToString() : "";
                string ORDER_INVOICE_TITLE = orderHeaderAndUser.ContainsKey("ORDER_INVOICE_TITLE") ? orderHeaderAndUser["ORDER_INVOICE_TITLE"] == null ? "" : orderHeaderAndUser["ORDER_INVOICE_TITLE"].ToString() : "";
                string ORDER_INVOICE_CONTENT = orderHeaderAndUser.ContainsKey("ORDER_INVOICE_CONTENT") ? orderHeaderAndUser["ORDER_INVOICE_CONTENT"] == null ? "" : orderHeaderAndUser["ORDER_INVOICE_CONTENT"].ToString() : "";

                // TABLE_NAME is printed only in the ZITI title branch, and IS_PHF equal to "1"
                // selects the 拼好饭 title marker.
                string TABLE_NAME = orderHeaderAndUser.ContainsKey("TABLE_NAME") ? orderHeaderAndUser["TABLE_NAME"] == null ? "" : orderHeaderAndUser["TABLE_NAME"].ToString() : "";
                string IS_PHF = orderHeaderAndUser.ContainsKey("IS_PHF") ? orderHeaderAndUser["IS_PHF"] == null ? "" : orderHeaderAndUser["IS_PHF"].ToString() : "";
                // Payment type "1" is printed as 货到付款; any other value, including an empty one, is
                // printed as 在线支付. The replaced label is reused by both copies' payable-amount
                // lines.
                if (ORDER_PAY_TYPE.Equals("1"))
                {
                    ORDER_PAY_TYPE = "货到付款";
                }
                else
                {
                    ORDER_PAY_TYPE = "在线支付";
                }
                // An empty pre-delivery time selects the "immediately" wording in the delivery
                // copy; otherwise the time gets its own line.
                string ORDER_PRE_DELIVERY_TIME = orderHeaderAndUser.ContainsKey("ORDER_PRE_DELIVERY_TIME") ? orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"] == null ? "" : orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"].ToString() : "";
                string PLAT_ORDER_ID = orderHeaderAndUser.ContainsKey("PLAT_ORDER_ID") ? orderHeaderAndUser["PLAT_ORDER_ID"] == null ? "" : orderHeaderAndUser["PLAT_ORDER_ID"].ToString() : "";



                // sbTotalOrder gathers the favorite, remark, invoice title and tax number lines
                // before either copy is written; it is sent only inside the delivery copy.
                StringBuilder sbTotalOrder = new StringBuilder();

                // sbAddress holds the wrapped store name and is recreated before each copy fills
                // it, so one copy's lines never leak into the other.
                StringBuilder sbAddress = new StringBuilder();
                // sbGoods holds only the delivery copy's item lines; the customer copy builds
                // sbGoods1 separately so the two lists do not accumulate into each other.
                StringBuilder sbGoods = new StringBuilder();

                // Province, city and district are prefixed to the street address so the delivery
                // copy wraps them as one continuous text.
                BUYER_FULL_ADDRESS = PROVINCE + CITY + DISTRICT + BUYER_FULL_ADDRESS;

                // 打印收藏门店
                if (!string.IsNullOrEmpty(IS_FAVORITE))
                {
                    // The favorite line is added only when the header carries a non-empty value.
                    IS_FAVORITE = "收藏门店:" + IS_FAVORITE;
                    sbTotalOrder.Append("  " + IS_FAVORITE + "\r\n");
                }

                // 打印备注
                if (string.IsNullOrEmpty(ORDER_BUYER_REMARK))
                {
                    // With no remark an empty 备注: label is still printed, followed by a blank line
                    // because the label already ends in a line break.
                    ORDER_BUYER_REMARK = "备注:\r\n";
                    sbTotalOrder.Append("  " + ORDER_BUYER_REMARK + "\r\n");
                }
                else
                {
                    // 超过10个字符串，每行只能10个字符串
                    ORDER_BUYER_REMARK = "备注:" + ORDER_BUYER_REMARK;
                    // Line breaks are stripped before wrapping so that every printed chunk except
                    // the last is exactly ten characters.
                    ORDER_BUYER_REMARK = Regex.Replace(ORDER_BUYER_REMARK, @"[\r\n]", "");
                    // Ceiling division gives the line count: 备注: plus a 23-character remark is 26
                    // characters, 26 / 10 = 2 with remainder 6, so three lines of 10, 10 and 6
                    // characters.
                    int remarkLen = ORDER_BUYER_REMARK.Length / 10;
                    if (ORDER_BUYER_REMARK.Length % 10 > 0)
                    {
                        remarkLen++;
                    }
                    for (int i = 0; i < remarkLen; i++)
                    {
                        // Skip/Take cuts each ten-character slice; Take simply returns fewer
                        // characters on the last slice, so no index can run past the end. Each
                        // line gets a two-space margin.
                        sbTotalOrder.Append("  " + new string(ORDER_BUYER_REMARK.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                // 打印发票
                if (string.IsNullOrEmpty(ORDER_INVOICE_TITLE))
                {

                }
                else
                {
                    // The invoice title uses the same ten-per-line wrapping as the remark, but an
                    // empty title prints nothing at all rather than a bare label.
                    ORDER_INVOICE_TITLE = "发票:" + ORDER_INVOICE_TITLE;
                    ORDER_INVOICE_TITLE = Regex.Replace(ORDER_INVOICE_TITLE, @"[\r\n]", "");
                    int invoicLen = ORDER_INVOICE_TITLE.Length / 10;
                    if (ORDER_INVOICE_TITLE.Length % 10 > 0)
                    {
                        invoicLen++;
                    }
                    for (int i = 0; i < invoicLen; i++)
                    {
                        sbTotalOrder.Append("  " + new string(ORDER_INVOICE_TITLE.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                // 打印税率
                if (string.IsNullOrEmpty(ORDER_INVOICE_CONTENT))
                {

                }
                else
                {
                    // The tax number is wrapped the same way: with the 税号: prefix an 18-character
                    // number becomes 21 characters, giving lines of 10, 10 and 1.
                    ORDER_INVOICE_CONTENT = "税号:" + ORDER_INVOICE_CONTENT;
                    ORDER_INVOICE_CONTENT = Regex.Replace(ORDER_INVOICE_CONTENT, @"[\r\n]", "");
                    int invoicContentLen = ORDER_INVOICE_CONTENT.Length / 10;
                    if (ORDER_INVOICE_CONTENT.Length % 10 > 0)
                    {
                        invoicContentLen++;
                    }
                    for (int i = 0; i < invoicContentLen; i++)
                    {
                        sbTotalOrder.Append("  " + new string(ORDER_INVOICE_CONTENT.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                //打印订单数据
                sbAddress = new StringBuilder();
                // Delivery copy, printed for 只打印配送联 or 正常打印外卖单: title, store name, expected time,
                // order times and number, the collected remark block, address and contact, items,
                // fees and discounts, totals, then four blank lines.
                if (printSmallTicket.Contains("只打印配送联") || printSmallTicket.Contains("正常打印外卖单"))
                {
                    // For either spelling of the koubei platform the 给配送 heading carries the aging
                    // type and is left out entirely when that type is empty; every other platform
                    // gets the plain heading.
                    if (PLATFORM == "koubei" || PLATFORM == "口碑")
                    {
                        if (!string.IsNullOrEmpty(ORDER_AGING_TYPE)) PrintTextByPaperWidth("  给配送" + ORDER_AGING_TYPE + "\r\n", 40, 60);
                    }
                    else PrintTextByPaperWidth("  给配送\r\n", 40, 60);

                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    // The title suffix is chosen in order: 口碑 gets 点餐; otherwise a non-empty aging
                    // type chooses ZITI (堂食 plus a table line), WAIDAI (自提) or no suffix; with no
                    // aging type, IS_PHF "1" adds 外卖-拼好饭. This test matches only the Chinese
                    // spelling, so a "koubei" order falls through to the aging-type branches.
                    if (PLATFORM == "口碑")
                    {
                        PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "点餐\r\n", 50, 60);
                    }

                    else if (ORDER_AGING_TYPE != null && ORDER_AGING_TYPE != "")
                    {
                        if (ORDER_AGING_TYPE == "ZITI")
                        {
                            PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "堂食\r\n", 50, 60);
                            PrintTextByPaperWidth("  台号:" + TABLE_NAME + "\r\n", 50, 60);
                        }
                        else if (ORDER_AGING_TYPE == "WAIDAI")
                        {
                            PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "自提\r\n", 50, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "\r\n", 50, 60);
                        }
                    }
                    else
                    {
                        if (IS_PHF == "1")
                        {
                            PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "外卖-拼好饭\r\n", 50, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "\r\n", 50, 60);
                        }

                    }

                    // Store names longer than ten characters are wrapped into indented
                    // ten-character lines after a leading asterisk with no closing one; shorter
                    // names print between two asterisks. A 14-character name gives one line of 10
                    // and one of 4.
                    if (POI_NAME.Length > 10)
                    {
                        POI_NAME = Regex.Replace(POI_NAME, @"[\r\n]", "");
                        int poiLen = POI_NAME.Length / 10;
                        if (POI_NAME.Length % 10 > 0)
                        {
                            poiLen++;
                        }
                        for (int i = 0; i < poiLen; i++)
                        {
                            sbAddress.Append("  " + new string(POI_NAME.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                        }
                        PrintTextByPaperWidth("  *" + sbAddress.ToString() + "\r\n", 32, 60);
                    }
                    else
                    {
                        PrintTextByPaperWidth("  *" + POI_NAME + "*\r\n", 32, 60);
                    }

                    PrintTextByPaperWidth("   \r\n", 40, 60);

                    // With no pre-delivery time this prints 期望立即取餐 for ZITI and 期望立即送达 otherwise;
                    // with a time it prints 期望于, the time, then 取餐 or 送达 chosen by the same ZITI
                    // test.
                    if (string.IsNullOrEmpty(ORDER_PRE_DELIVERY_TIME))
                    {
                        if (ORDER_AGING_TYPE != null && ORDER_AGING_TYPE != "")
                        {
                            if (ORDER_AGING_TYPE == "ZITI")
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
                        PrintTextByPaperWidth("  期望于\r\n", 40, 60);
                        PrintTextByPaperWidth("    " + ORDER_PRE_DELIVERY_TIME + "\r\n", 28, 60);
                        if (ORDER_AGING_TYPE != null && ORDER_AGING_TYPE != "")
                        {
                            if (ORDER_AGING_TYPE == "ZITI")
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
                    // Print time is taken from the local clock when the line is built, not from
                    // the order data; the order number line that follows appears only in this
                    // copy.
                    PrintTextByPaperWidth("  下单时间:" + ORDER_START_TIME + "\r\n", 24, 60);
                    PrintTextByPaperWidth("  打印时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
                    PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24, 60);
                    PrintTextByPaperWidth("  订单号:" + PLAT_ORDER_ID + "\r\n", 24, 60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    // The remark, invoice and tax lines collected before the copy sections are
                    // sent here as one block.
                    PrintTextByPaperWidth(sbTotalOrder.ToString(), 40, 60);

                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    StringBuilder sbAddress1 = new StringBuilder();
                    // The address is cut with a Substring loop that stops once ten or fewer
                    // characters remain, and the remainder is added only when non-empty: 25
                    // characters give lines of 10, 10 and 5, and exactly 20 give two lines of 10.
                    BUYER_FULL_ADDRESS = Regex.Replace(BUYER_FULL_ADDRESS, @"[\n\r]", "");
                    if (BUYER_FULL_ADDRESS.Length > 10)
                    {
                        while (BUYER_FULL_ADDRESS.Length > 10)
                        {
                            sbAddress1.Append("  " + BUYER_FULL_ADDRESS.Substring(0, 10) + "\r\n");
                            BUYER_FULL_ADDRESS = BUYER_FULL_ADDRESS.Substring(10);
                        }
                    }
                    if (BUYER_FULL_ADDRESS.Length > 0)
                    {
                        sbAddress1.Append("  " + BUYER_FULL_ADDRESS + "\r\n");
                    }
                    // Mobile, telephone and name each get a line even when empty, so three lines
                    // always follow the address.
                    sbAddress1.Append("  " + BUYER_MOBILE + "\r\n");
                    sbAddress1.Append("  " + BUYER_TELEPHONE + "\r\n");
                    sbAddress1.Append("  " + BUYER_FULL_NAME + "\r\n");
                    PrintTextByPaperWidth(sbAddress1.ToString(), 40, 60);

                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

                    //打印商品
                    StringBuilder sbGoodsTitle = new StringBuilder();
                    sbGoodsTitle.Append(" \r\n");
                    sbGoodsTitle.Append("  --------------------------------\r\n");
                    // Column header for name, quantity/weight and amount, framed by separator
                    // lines and sent as one block.
                    sbGoodsTitle.Append("      品名    数量/重量      金额  \r\n");
                    sbGoodsTitle.Append("  --------------------------------\r\n");
                    PrintTextByPaperWidth(sbGoodsTitle.ToString(), 24, 60);

                    // Each item prints its name plus food property wrapped at ten characters with
                    // the unit after the last chunk, then a line with the padded quantity and line
                    // total. SKU_NAME, QUANTITY, PRICE and ITEM_TYPE are indexed directly, so an
                    // item missing any of them throws into the catch block.
                    foreach (var item in orderItemList)
                    {
                        // A null FOOD_PROPERTY adds nothing to the name and a null UNIT prints an
                        // empty unit.
                        string SKU_NAME = item["SKU_NAME"].ToString() + (item["FOOD_PROPERTY"] == null ? "" : item["FOOD_PROPERTY"].ToString());
                        string unit = item["UNIT"] == null ? "" : item["UNIT"].ToString();
                        if (SKU_NAME.Length > 10)
                        {
                            while (SKU_NAME.Length > 10)
                            {
                                sbGoods.Append("  " + SKU_NAME.Substring(0, 10) + "\r\n");
                                SKU_NAME = SKU_NAME.Substring(10);
                            }
                        }
                        if (SKU_NAME.Length > 0)
                        {
                            sbGoods.Append("  " + SKU_NAME + "  " + unit + "\r\n");
                            // The five-space indent opens the quantity line; it is written only
                            // when a name chunk remains, which the wrap loop leaves for any
                            // non-empty name.
                            sbGoods.Append("     ");
                        }

                        string QUANTITY = StringUtil.toString(item["QUANTITY"]);//数量
                        // Quantity is padded toward a six-character field, but each missing
                        // character adds two spaces: quantity "2" runs five iterations and gets
                        // ten spaces before *2. Six or more characters are written without
                        // padding.
                        if (QUANTITY.Length < 6)
                        {
                            for (int j = 0; j < 6 - QUANTITY.Length; j++)
                            {
                                sbGoods.Append("  ");
                            }
                            sbGoods.Append("*").Append(QUANTITY);
                        }
                        else
                        {
                            sbGoods.Append("*").Append(QUANTITY);
                        }
                        sbGoods.Append(" ");
                        // The line total is price times quantity with two decimals, right-aligned
                        // in eight characters: PRICE 12.5 and QUANTITY 2 give "25.00", five
                        // characters, so three spaces precede it.
                        var total = (Convert.ToDouble(item["PRICE"]) * Convert.ToDouble(item["QUANTITY"])).ToString("F2");
                        if (total.Length < 8)
                        {
                            for (int j = 0; j < 8 - total.Length; j++)
                            {
                                sbGoods.Append(" ");
                            }
                            sbGoods.Append(total);
                        }
                        else
                        {
                            sbGoods.Append(total);
                        }
                        sbGoods.Append("  \r\n");

                        // ITEM_TYPE "1" marks an item whose DETAILS holds a JSON array of
                        // sub-items; each element needs skuName, quantity and price, while a
                        // missing foodProperty or unit becomes empty. Sub-items use a four-space
                        // name indent, fifteen spaces before the quantity, one space per padding
                        // character and three before the total, so they sit right of their parent.
                        if (item["ITEM_TYPE"].ToString() == "1")
                        {
                            // DETAILS is parsed per item; text that is not a JSON array of objects
                            // throws and abandons the whole print through the catch block.
                            var lstDetails = JsonConvert.DeserializeObject<List<JObject>>(item["DETAILS"].ToString());
                            foreach (var item1 in lstDetails)
                            {
                                var skuName = item1["skuName"].ToString() + (item1["foodProperty"] == null ? "" : item1["foodProperty"].ToString());
                                var unit1 = item1["unit"] == null ? "" : item1["unit"].ToString();
                                if (skuName.Length > 10)
                                {
                                    while (skuName.Length > 10)
                                    {
                                        sbGoods.Append("    " + skuName.Substring(0, 10) + "\r\n");
                                        skuName = skuName.Substring(10);
                                    }
                                }
                                if (skuName.Length > 0)
                                {
                                    sbGoods.Append("    " + skuName + "  " + unit1 + "\r\n");
                                    sbGoods.Append("               ");
                                }

                                string quanty = StringUtil.toString(item1["quantity"]);//数量
                                if (quanty.Length < 6)
                                {
                                    for (int j = 0; j < 6 - quanty.Length; j++)
                                    {
                                        sbGoods.Append(" ");
                                    }
                                    sbGoods.Append("*").Append(quanty);
                                }
                                else
                                {
                                    sbGoods.Append("*").Append(quanty);
                                }
                                sbGoods.Append("   ");
                                var total1 = (Convert.ToDouble(item1["price"]) * Convert.ToDouble(item1["quantity"])).ToString("F2");
                                if (total1.Length < 8)
                                {
                                    for (int j = 0; j < 8 - total1.Length; j++)
                                    {
                                        sbGoods.Append(" ");
                                    }
                                    sbGoods.Append(total1);
                                }
                                else
                                {
                                    sbGoods.Append(total1);
                                }
                                sbGoods.Append(" \r\n");
                            }
                        }


                    }
                    // The goods block is sent in one call after every item and sub-item has been
                    // appended.
                    PrintTextByPaperWidth(sbGoods.ToString(), 32, 60);


                    //打印订单价格等优惠信息
                    StringBuilder sbOrderPriceInfo = new StringBuilder();
                    sbOrderPriceInfo.Append("  ---------------其它-------------\r\n");
                    sbOrderPriceInfo.Append("  \r\n");

                    // Freight and packaging lines appear only when the value is non-empty by
                    // UtilValidate and not equal to the string "0"; the amount is left-padded to
                    // ten characters. Both keys are indexed directly, so the header must contain
                    // them.
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) && !"0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]))
                    {
                        sbOrderPriceInfo.Append("  配送费                " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) && !"0".Equals(orderHeaderAndUser["PACKAGING_MONEY"]))
                    {
                        sbOrderPriceInfo.Append("  包装费                " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }
                    // Each discount prints its code in brackets, then its price. Codes up to 15
                    // characters stay on one line with the price right after the bracket; 16 to 30
                    // split after ten characters, price again after the bracket; 31 to 40 split
                    // the same way but the price gets its own line; longer codes print whole with
                    // the price below.
                    if (UtilValidate.isNotEmpty(orderDiscountList))
                    {
                        foreach (var item in orderDiscountList)
                        {
                            // DISCOUNT_CODE and DISCOUNT_PRICE are converted with ToString
                            // directly here, so both must be present and non-null in each discount
                            // row.
                            string DISCOUNT_CODE = item["DISCOUNT_CODE"].ToString();
                            string DISCOUNT_PRICE = item["DISCOUNT_PRICE"].ToString();
                            if (DISCOUNT_CODE.Length <= 15)
                            {
                                sbOrderPriceInfo.Append("[" + StringUtil.toString(DISCOUNT_CODE) + "]");
                            }
                            else if (DISCOUNT_CODE.Length > 15 && DISCOUNT_CODE.Length <= 30)
                            {
                                string s = DISCOUNT_CODE;
                                string str1 = s.Substring(0, 10);
                                // The second part is everything after the first ten characters, so
                                // a 28-character code prints 10 characters, a line break, then 18
                                // characters.
                                string str2 = DISCOUNT_CODE.Substring(10, DISCOUNT_CODE.ToString().Length - 10);
                                sbOrderPriceInfo.Append("[" + StringUtil.toString(str1) + "\r\n");
                                sbOrderPriceInfo.Append("  " + StringUtil.toString(str2) + "]");
                            }
                            else if (DISCOUNT_CODE.Length > 30 && DISCOUNT_CODE.Length <= 40)
                            {
                                string s = DISCOUNT_CODE;
                                string str1 = s.Substring(0, 10);
                                string str2 = DISCOUNT_CODE.Substring(10, DISCOUNT_CODE.ToString().Length - 10);
                                sbOrderPriceInfo.Append("[" + StringUtil.toString(str1) + "\r\n");
                                sbOrderPriceInfo.Append("  " + StringUtil.toString(str2) + "]\r\n");
                            }
                            else
                            {
                                sbOrderPriceInfo.Append("[" + StringUtil.toString(DISCOUNT_CODE) + "]" + "\r\n");
                            }
                            // The price is left-padded to five characters and ends this discount's
                            // output with a line break.
                            sbOrderPriceInfo.Append(StringUtil.toString(DISCOUNT_PRICE).PadLeft(5, ' ') + "\r\n");
                        }
                    }
                    // totalActivityAmount is printed as passed in; the discount rows above are not
                    // summed here.
                    sbOrderPriceInfo.Append("  优惠合计:               " + totalActivityAmount + "\r\n");
                    sbOrderPriceInfo.Append("  ********************************\r\n");
                    PrintTextByPaperWidth(sbOrderPriceInfo.ToString(), 24, 60);

                    StringBuilder sbTotalPrice2 = new StringBuilder();
                    // sumMoney must parse as a number; it is reprinted with two decimals, so
                    // "35.5" becomes 商品价格:35.50.
                    string totalStr2 = " 商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                    if (totalStr2.Length < 20)
                    {
                        for (int j = 0; j < 20 - totalStr2.Length; j++)
                        {
                            sbTotalPrice2.Append("");
                        }
                    }
                    sbTotalPrice2.Append(" ");
                    sbTotalPrice2.Append(totalStr2 + "\r\n");
                    PrintTextByPaperWidth(sbTotalPrice2.ToString(), 40, 60);
                    sbTotalPrice2 = new StringBuilder("");
                    sbTotalPrice2.Append("  ");
                    // The payment line is the payment label in parentheses,
                    // ORDER_BUYER_PAYABLE_MONEY and 元. Its padding counts from 14 minus the
                    // goods-price string's length, applied only when the payment string is shorter
                    // than 14: with " 商品价格:35.50" (11 characters) that is three spaces after the
                    // two-space margin.
                    StringBuilder nsbOrderPayPrice = new StringBuilder("(" + ORDER_PAY_TYPE + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));

                    if (nsbOrderPayPrice.Length < 14)
                    {
                        for (int j = 0; j < 14 - totalStr2.Length; j++)
                        {
                            sbTotalPrice2.Append(" ");
                        }
                    }
                    sbTotalPrice2.Append("(" + ORDER_PAY_TYPE + ")");
                    sbTotalPrice2.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元\r\n");
                    PrintTextByPaperWidth(sbTotalPrice2.ToString(), 40, 60);

                    // Four blank lines separate the delivery copy from whatever is printed next.
                    StringBuilder sbBlankLine = new StringBuilder();
                    sbBlankLine.Append(" \r\n");
                    sbBlankLine.Append(" \r\n");
                    sbBlankLine.Append(" \r\n");
                    sbBlankLine.Append(" \r\n");

                    PrintTextByPaperWidth(sbBlankLine.ToString(), 40, 60);

                }
                ///**************************打印客户联*******************

                BUYER_FULL_ADDRESS = PROVINCE + CITY + DISTRICT + BUYER_FULL_ADDRESS;
                // Customer copy, printed for 只打印客户联 or 正常打印外卖单: it repeats the title, store name,
                // order and print times, items, fees, discounts and totals, but has no
                // expected-time block, order number, remark or invoice block, address or buyer
                // contact.
                if (printSmallTicket.Contains("只打印客户联") || printSmallTicket.Contains("正常打印外卖单"))
                {
                    PrintTextByPaperWidth("  给客户\r\n", 40, 60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    // Title choice differs from the delivery copy: the 拼好饭 marker is tested only
                    // inside the aging-type branch that is neither ZITI nor WAIDAI, and an order
                    // with no aging type always gets the 外卖 suffix.
                    if (PLATFORM == "口碑")
                    {
                        PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "点餐\r\n", 50, 60);
                    }

                    else if (ORDER_AGING_TYPE != null && ORDER_AGING_TYPE != "")
                    {
                        if (ORDER_AGING_TYPE == "ZITI")
                        {
                            PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "堂食\r\n", 50, 60);
                            PrintTextByPaperWidth("  台号:" + TABLE_NAME + "\r\n", 50, 60);
                        }
                        else if (ORDER_AGING_TYPE == "WAIDAI")
                        {
                            PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "自提\r\n", 50, 60);
                        }
                        else
                        {
                            // 拼好饭订单标识
                            if (IS_PHF == "1")
                            {
                                PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "外卖-拼好饭\r\n", 50, 60);
                            }
                            else
                                PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "\r\n", 50, 60);
                        }
                    }
                    else
                    {
                        PrintTextByPaperWidth(" #" + ORDER_INDEX + PLATFORM + "外卖\r\n", 50, 60);
                    }


                    // Same ten-character store-name wrapping as the delivery copy; sbAddress is
                    // recreated first because the delivery copy may already have filled it.
                    if (POI_NAME.Length > 10)
                    {
                        POI_NAME = Regex.Replace(POI_NAME, @"[\r\n]", "");
                        int poiLen = POI_NAME.Length / 10;
                        if (POI_NAME.Length % 10 > 0)
                        {
                            poiLen++;
                        }
                        sbAddress = new StringBuilder();
                        for (int i = 0; i < poiLen; i++)
                        {
                            sbAddress.Append("  " + new string(POI_NAME.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                        }
                        PrintTextByPaperWidth("  *" + sbAddress.ToString() + "\r\n", 32, 60);
                    }
                    else
                    {
                        PrintTextByPaperWidth("  *" + POI_NAME + "*\r\n", 32, 60);
                    }
                    PrintTextByPaperWidth("   \r\n", 40, 60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    PrintTextByPaperWidth("  下单时间:" + ORDER_START_TIME + "\r\n", 24, 60);

                    // The clock is read again here, so the two copies can show different print
                    // times.
                    PrintTextByPaperWidth("  打印时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
                    PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24, 60);

                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

                    //打印商品
                    StringBuilder sbGoodsTitle1 = new StringBuilder();
                    sbGoodsTitle1.Append(" \r\n");
                    sbGoodsTitle1.Append("  --------------------------------\r\n");
                    sbGoodsTitle1.Append("      品名    数量/重量      金额  \r\n");
                    sbGoodsTitle1.Append("  --------------------------------\r\n");
                    PrintTextByPaperWidth(sbGoodsTitle1.ToString(), 24, 60);

                    // sbGoods1 is filled with the same padding, wrapping and sub-item rules as the
                    // delivery item list.
                    StringBuilder sbGoods1 = new StringBuilder();
                    foreach (var item in orderItemList)
                    {
                        string SKU_NAME = item["SKU_NAME"].ToString() + (item["FOOD_PROPERTY"] == null ? "" : item["FOOD_PROPERTY"].ToString());
                        string unit = item["UNIT"] == null ? "" : item["UNIT"].ToString();
                        if (SKU_NAME.Length > 10)
                        {
                            while (SKU_NAME.Length > 10)
                            {
                                sbGoods1.Append("  " + SKU_NAME.Substring(0, 10) + "\r\n");
                                SKU_NAME = SKU_NAME.Substring(10);
                            }
                        }
                        if (SKU_NAME.Length > 0)
                        {
                            sbGoods1.Append("  " + SKU_NAME + "  " + unit + "\r\n");
                            sbGoods1.Append("     ");
                        }

                        string QUANTITY = StringUtil.toString(item["QUANTITY"]);//数量
                        if (QUANTITY.Length < 6)
                        {
                            for (int j = 0; j < 6 - QUANTITY.Length; j++)
                            {
                                sbGoods1.Append("  ");
                            }
                            sbGoods1.Append("*").Append(QUANTITY);
                        }
                        else
                        {
                            sbGoods1.Append("*").Append(QUANTITY);
                        }
                        sbGoods1.Append(" ");
                        var total = (Convert.ToDouble(item["PRICE"]) * Convert.ToDouble(item["QUANTITY"])).ToString("F2");
                        if (total.Length < 8)
                        {
                            for (int j = 0; j < 8 - total.Length; j++)
                            {
                                sbGoods1.Append(" ");
                            }
                            sbGoods1.Append(total);
                        }
                        else
                        {
                            sbGoods1.Append(total);
                        }
                        sbGoods1.Append("  \r\n");

                        if (item["ITEM_TYPE"].ToString() == "1")
                        {
                            // Composite items parse their DETAILS JSON again for this copy, so
                            // invalid JSON fails here even when only the customer copy is
                            // requested.
                            var lstDetails = JsonConvert.DeserializeObject<List<JObject>>(item["DETAILS"].ToString());
                            foreach (var item1 in lstDetails)
                            {
                                var skuName = item1["skuName"].ToString() + (item1["foodProperty"] == null ? "" : item1["foodProperty"].ToString());
                                var unit1 = item1["unit"] == null ? "" : item1["unit"].ToString();
                                if (skuName.Length > 10)
                                {
                                    while (skuName.Length > 10)
                                    {
                                        sbGoods1.Append("    " + skuName.Substring(0, 10) + "\r\n");
                                        skuName = skuName.Substring(10);
                                    }
                                }
                                if (skuName.Length > 0)
                                {
                                    sbGoods1.Append("    " + skuName + "  " + unit1 + "\r\n");
                                    sbGoods1.Append("               ");
                                }

                                string quanty = StringUtil.toString(item1["quantity"]);//数量
                                if (quanty.Length < 6)
                                {
                                    for (int j = 0; j < 6 - quanty.Length; j++)
                                    {
                                        sbGoods1.Append(" ");
                                    }
                                    sbGoods1.Append("*").Append(quanty);
                                }
                                else
                                {
                                    sbGoods1.Append("*").Append(quanty);
                                }
                                sbGoods1.Append("   ");
                                var total1 = (Convert.ToDouble(item1["price"]) * Convert.ToDouble(item1["quantity"])).ToString("F2");
                                if (total1.Length < 8)
                                {
                                    for (int j = 0; j < 8 - total1.Length; j++)
                                    {
                                        sbGoods1.Append(" ");
                                    }
                                    sbGoods1.Append(total1);
                                }
                                else
                                {
                                    sbGoods1.Append(total1);
                                }
                                sbGoods1.Append(" \r\n");
                            }
                        }

                    }
                    PrintTextByPaperWidth(sbGoods1.ToString(), 32, 60);

                    //打印订单价格等优惠信息
                    StringBuilder sbOrderPriceInfo1 = new StringBuilder();
                    sbOrderPriceInfo1.Append("  ---------------其它-------------\r\n");
                    sbOrderPriceInfo1.Append("  \r\n");

                    // Fee lines follow the same non-empty and not-"0" rule as in the delivery
                    // copy.
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) && !"0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]))
                    {
                        sbOrderPriceInfo1.Append("  配送费                " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) && !"0".Equals(orderHeaderAndUser["PACKAGING_MONEY"]))
                    {
                        sbOrderPriceInfo1.Append("  包装费                " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }
                    if (UtilValidate.isNotEmpty(orderDiscountList))
                    {
                        foreach (var item in orderDiscountList)
                        {
                            string DISCOUNT_CODE = item["DISCOUNT_CODE"].ToString();
                            // The null-conditional makes a null price yield just two spaces, and
                            // those trailing spaces count toward the five-character padding
                            // applied below.
                            string DISCOUNT_PRICE = item["DISCOUNT_PRICE"]?.ToString() + "  ";
                            if (DISCOUNT_CODE.Length <= 15)
                            {
                                sbOrderPriceInfo1.Append("[" + StringUtil.toString(DISCOUNT_CODE) + "]");
                            }
                            else if (DISCOUNT_CODE.Length > 15 && DISCOUNT_CODE.Length <= 30)
                            {
                                string s = DISCOUNT_CODE;
                                string str1 = s.Substring(0, 10);
                                string str2 = DISCOUNT_CODE.Substring(10, DISCOUNT_CODE.ToString().Length - 10);
                                sbOrderPriceInfo1.Append("[" + StringUtil.toString(str1) + "\r\n");
                                sbOrderPriceInfo1.Append("  " + StringUtil.toString(str2) + "]");
                            }
                            else if (DISCOUNT_CODE.Length > 30 && DISCOUNT_CODE.Length <= 40)
                            {
                                string s = DISCOUNT_CODE;
                                string str1 = s.Substring(0, 10);
                                string str2 = DISCOUNT_CODE.Substring(10, DISCOUNT_CODE.ToString().Length - 10);
                                sbOrderPriceInfo1.Append("[" + StringUtil.toString(str1) + "\r\n");
                                sbOrderPriceInfo1.Append("  " + StringUtil.toString(str2) + "]\r\n");
                            }
                            else
                            {
                                sbOrderPriceInfo1.Append("[" + StringUtil.toString(DISCOUNT_CODE) + "]" + "\r\n");
                            }
                            sbOrderPriceInfo1.Append(StringUtil.toString(DISCOUNT_PRICE).PadLeft(5, ' ') + "\r\n");
                        }
                    }
                    sbOrderPriceInfo1.Append("  优惠合计:               " + totalActivityAmount + "\r\n");
                    sbOrderPriceInfo1.Append("  ********************************\r\n");
                    PrintTextByPaperWidth(sbOrderPriceInfo1.ToString(), 24, 60);

                    StringBuilder sbTotalPrice3 = new StringBuilder();
                    // Goods price and payable amount lines are built as in the delivery copy, with
                    // the same padding count.
                    string totalStr3 = " 商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                    if (totalStr3.Length < 20)
                    {
                        for (int j = 0; j < 20 - totalStr3.Length; j++)
                        {
                            sbTotalPrice3.Append("");
                        }
                    }
                    sbTotalPrice3.Append(" ");
                    sbTotalPrice3.Append(totalStr3 + "\r\n");
                    PrintTextByPaperWidth(sbTotalPrice3.ToString(), 40, 60);
                    sbTotalPrice3 = new StringBuilder("");
                    sbTotalPrice3.Append("  ");
                    StringBuilder nsbOrderPayPrice2 = new StringBuilder("(" + ORDER_PAY_TYPE + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));

                    if (nsbOrderPayPrice2.Length < 14)
                    {
                        for (int j = 0; j < 14 - totalStr3.Length; j++)
                        {
                            sbTotalPrice3.Append(" ");
                        }
                    }
                    sbTotalPrice3.Append("(" + ORDER_PAY_TYPE + ")");
                    sbTotalPrice3.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元\r\n");
                    PrintTextByPaperWidth(sbTotalPrice3.ToString(), 40, 60);
                }
                // sbBarCodeLine collects the barcode caption and the closing blank lines; it is
                // sent at the end whichever copies were printed, and also when neither was.
                StringBuilder sbBarCodeLine = new StringBuilder();
                //打印客户联的商品条码
                if (barCode == "打印")
                {
                    // The barcode is printed only when barCode is exactly 打印 and both
                    // AttrationItem version strings are non-empty, equal to each other and one of
                    // the values listed below.
                    if (!string.IsNullOrEmpty(AttrationItem.cDllVersion) && !string.IsNullOrEmpty(AttrationItem.posDllVersion))
                    {
                        if (AttrationItem.cDllVersion == AttrationItem.posDllVersion &&
                            (AttrationItem.posDllVersion == "1.0.1.42" ||
                            AttrationItem.posDllVersion == "1.0.1.42_REL" ||
                            AttrationItem.posDllVersion == "2.0.1.1" ||
                            AttrationItem.posDllVersion == "2.0.1.1_REL" ||
                            AttrationItem.posDllVersion == "3, 0, 0, 22" ||
                            AttrationItem.posDllVersion == "3, 0, 0, 22_REL" ||
                            AttrationItem.posDllVersion == "1.0.0.2" ||
                            AttrationItem.posDllVersion == "1.0.0.2_REL"||
                            AttrationItem.posDllVersion == "10.20.6.9" ||
                            AttrationItem.posDllVersion == "10.20.6.9_REL" ||
                            AttrationItem.posDllVersion == "1.0.1.41" ||
                            AttrationItem.posDllVersion == "1.0.1.41_REL"))
                        {
                            sbBarCodeLine.Append(" \r\n");
                            // A blank line is sent before the barcode call. The builder is not
                            // cleared afterwards, so that blank line goes out again with the
                            // caption and closing lines at the end.
                            PrintTextByPaperWidth(sbBarCodeLine.ToString(), 24, 60);
                            // doNotPrintTakeBarCode receives a fixed path-like argument and the
                            // platform order id.
                            doNotPrintTakeBarCode("zy\\TAKE", PLAT_ORDER_ID);
                            sbBarCodeLine.Append(" \r\n");
                            // The order number is added as a text caption under the barcode; this
                            // reads the header entry directly rather than the null-safe
                            // PLAT_ORDER_ID.
                            sbBarCodeLine.Append("  " + orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
                            logger.Debug("printTakeOutDbTicket给客户打印条形码成功：" + orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
                        }
                    }
                }

                // Six blank lines end the output.
                sbBarCodeLine.Append(" \r\n");
                sbBarCodeLine.Append(" \r\n");
                sbBarCodeLine.Append(" \r\n");
                sbBarCodeLine.Append(" \r\n");
                sbBarCodeLine.Append(" \r\n");
                sbBarCodeLine.Append(" \r\n");
                // Only this call's return value decides whether printing may start; earlier
                // PrintTextByPaperWidth results are not kept. All text has already been sent
                // before isPrint is examined below.
                int iPrintReturn = PrintTextByPaperWidth(sbBarCodeLine.ToString(), 40, 60);

                // isPrint is a flag shared through the class that serializes print starts: each
                // round either claims it or sleeps one second, for up to 60 rounds. Every path
                // that claims it clears it again before returning.
                for (int i = 0; i < 60; i++)
                {
                    if (!isPrint)
                    {
                        isPrint = true;
                        // The code treats 240 as the success result from both
                        // PrintTextByPaperWidth and BeginPrint; any other value counts as failure.
                        if (iPrintReturn == 240)
                        {
                            int iBeginPrintReturn = BeginPrint(0);
                            if (iBeginPrintReturn == 240)//表示打印成功
                            {
                                //待打印小票打印成功时才能进行发送。
                                isPrint = false;
                                // BeginPrint(8) runs after the flag is released, and its result is
                                // not checked.
                                BeginPrint(8);

                                // The platform name is mapped to a code by substring, first match
                                // wins: 美团外卖 becomes meituan. A name that matches none, such as
                                // 口碑, is passed on unchanged.
                                if (PLATFORM.Contains("饿了么"))
                                {
                                    PLATFORM = "eleme";
                                }
                                else if (PLATFORM.Contains("美团"))
                                {
                                    PLATFORM = "meituan";
                                }
                                else if (PLATFORM.Contains("小程序"))
                                {
                                    PLATFORM = "qimai";
                                }
                                else if(PLATFORM.Contains("京东"))
                                {
                                    PLATFORM = "jdhome";
                                }
                                else if(PLATFORM.Contains("抖音"))
                                {
                                    PLATFORM = "douyin";
                                }
                                // printWaiMai runs only after BeginPrint(0) returned 240, with the
                                // platform order id and the mapped platform code.
                                printWaiMai(PLAT_ORDER_ID, PLATFORM);
                                return;
                            }
                            else
                            {
                                // On a failed start the flag is freed, both result codes are
                                // logged and the user is told to check the printer driver and log
                                // in again; printWaiMai is not called.
                                isPrint = false;
                                logger.Error("PrintTicket printTakeOutDbTicket：打印状态为:" + iBeginPrintReturn.ToString() + "," + iPrintReturn.ToString());
                                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                                return;
                            }
                        }
                        else
                        {
                            // When sending the text did not return 240, BeginPrint is never
                            // called.
                            isPrint = false;
                            NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                            logger.Error("PrintTicket printTakeOutDbTicket 设置状态为:" + iPrintReturn.ToString());
                            return;
                        }
                    }
                    else
                    {
                        // Another print holds the flag; each wait blocks the calling thread for
                        // one second.
                        Thread.Sleep(1000);
                    }
                }
                // Reached only when all 60 waits passed without the flag coming free; the flag
                // is left to the call that holds it.
                printerBusy("printTakeOutDbTicket", PLAT_ORDER_ID);
            }
            catch (Exception ex)
            {
                // Any exception clears the flag and is only logged, so the caller sees a normal
                // return even though nothing, or only part of the receipt, was sent.
                isPrint = false;
                logger.Error("PrintTicket printTakeOutDbTicket catch:" + ex.ToString());
            }
        }

        #endregion

    }
}
