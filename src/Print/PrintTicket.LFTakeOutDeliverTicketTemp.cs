/*
 * Builds the text of a takeout delivery slip from an order header dictionary, its item rows and
 * its discount rows, and returns the pieces in a dictionary under the keys printHeader,
 * buyerString, itemHeader, itemBody, otherString and payString. Every section wraps long text at a
 * fixed number of characters and pads columns with spaces so that it lines up on a narrow receipt.
 * Along the way it calls PrintTextByPaperWidth for some header lines, and it may send a barcode
 * when the barCode argument and the version checks allow it. After the dictionary is complete it
 * calls BeginPrint(8) and printWaiMai with the platform order ID. It returns null when the print
 * option rules out this slip or when any step throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PosCommons.CommonMethod;
using System.Diagnostics;
using NLog;
using Newtonsoft.Json.Linq;
using PosCommons.Model.UserModel;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;




namespace PosCommons.Print
{
    public partial class PrintTicket
    {
		#region   ---------------打印小票 -------------------------------------

        /// <summary>
        /// 打印外卖商家联和给配送联
        /// </summary>
        public static Dictionary<string, object> printLFTakeOutDeliverTicketTemp(Dictionary<string, object> orderHeaderAndUser, List<Dictionary<string, object>> orderItemList, List<Dictionary<string, object>> orderDiscountList,
            string sumMoney, string totalActivityAmount, string subtractMoney, string receivedMoney, string manualTakeOrdersStatus, string printSmallTicket, string barCode)
        {
            // Every header field except BUYER_MOBILE and BUYER_TELEPHONE is read with the
            // dictionary indexer, so a missing key throws KeyNotFoundException. The catch at the
            // end turns that, like any other failure here, into a logged error and a null result.
            try
            {


                // The slip is skipped when the option text contains either phrase, for example
                // when it says to print only the customer copy. The caller then gets null, as it
                // does on an error.
                if (printSmallTicket.Contains("只打印客户联")||printSmallTicket.Contains("不打印外卖单"))
                {
                    return null;
                }

                // The dictionary collects the finished text sections under fixed keys. printHeader
                // holds a List<string>, and every other key holds one string.
                Dictionary<string, object> printContentDictionary = new Dictionary<string, object>();
                //平台来源
                string platform = StringUtil.toString(orderHeaderAndUser["PLATFORM"]);
                //门店名称
                string poiName = StringUtil.toString(orderHeaderAndUser["POI_NAME"]);
                //订单编号
                string orderIndex = StringUtil.toString(orderHeaderAndUser["ORDER_INDEX"]);
                //期望送达时间
                string expectSendTime = StringUtil.toString(orderHeaderAndUser["EXPECT_SEND_TIME"]);
                //订单下单时间
                string orderStartTime = StringUtil.toString(orderHeaderAndUser["ORDER_START_TIME"]);
                //订单备注
                string orderBuyerRemark = StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_REMARK"]);
                // When IS_FAVORITE is not empty, it is printed below with a label in front.
                string IsFavorite = StringUtil.toString(orderHeaderAndUser["IS_FAVORITE"]);
                // 买家姓名
                string userName = StringUtil.toString(orderHeaderAndUser["BUYER_FULL_NAME"]);
                // These two phone fields are optional. When the key is absent they stay empty, and
                // the buyer section still prints a blank indented line for each one.
                string userPhone = string.Empty;
                if (orderHeaderAndUser.ContainsKey("BUYER_MOBILE"))
                    userPhone = StringUtil.toString(orderHeaderAndUser["BUYER_MOBILE"]);
                string useTel = string.Empty;
                if (orderHeaderAndUser.ContainsKey("BUYER_TELEPHONE"))
                    useTel = StringUtil.toString(orderHeaderAndUser["BUYER_TELEPHONE"]);
                //收货地址
                string buyerProvince = StringUtil.toString(orderHeaderAndUser["PROVINCE"]);
                string buyerCity = StringUtil.toString(orderHeaderAndUser["CITY"]);
                string buyerDistrict = StringUtil.toString(orderHeaderAndUser["DISTRICT"]);
                string buyerAddress = StringUtil.toString(orderHeaderAndUser["BUYER_FULL_ADDRESS"]);
                //预计配送时间
                string orderPreDeliverTime = StringUtil.toString(orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"]);
                //订单支付方式:1为货到付款,其他为在线支付
                string orderPayType = StringUtil.toString(orderHeaderAndUser["ORDER_PAY_TYPE"]);
                //配送类型：ZITI =堂食 WAIDAI =自提
                string OrderAgingType = StringUtil.toString(orderHeaderAndUser["ORDER_AGING_TYPE"]); ;
                //订单发票抬头
                string orderInvoiceTitle = StringUtil.toString(orderHeaderAndUser["ORDER_INVOICE_TITLE"]);
                //订单发票额外信息
                string orderInvoiceContent = StringUtil.toString(orderHeaderAndUser["ORDER_INVOICE_CONTENT"]);
            // TABLE_NAME is used only on the dine-in header line, for brands outside LF, CX and
            // ABX.
            string tableCode = StringUtil.toString(orderHeaderAndUser["TABLE_NAME"]);
            //判断是否是拼好饭
            string isPhf = StringUtil.toString(orderHeaderAndUser["IS_PHF"]);

                // Only the exact string "1" counts as cash on delivery. Anything else, including
                // an empty value, is printed as online payment.
                if (orderPayType.Equals("1"))
                {
                    orderPayType = "货到付款";
                }
                else
                {
                    orderPayType = "在线支付";
                }
                // buyerString gathers the favorite line, the remark and the invoice lines. It is
                // then appended as the last entry of the header list.
                StringBuilder buyerString = new StringBuilder();
                // 构造收货地址
                buyerAddress = buyerProvince + buyerCity + buyerDistrict + buyerAddress;
                // The province, city and district have just been joined into buyerAddress. That
                // address is wrapped later in the buyer section.
                if (!string.IsNullOrEmpty(IsFavorite))
                {
                    IsFavorite = "收藏门店:" + IsFavorite;
                    buyerString.Append("  " + IsFavorite + "\r\n");
                }
                //如果备注为空
                if (string.IsNullOrEmpty(orderBuyerRemark))
                {
                    // An empty remark still prints the label. The extra line break leaves a blank
                    // line under it.
                    orderBuyerRemark = "备注:\r\n";
                    buyerString.Append("  " + orderBuyerRemark + "\r\n");
                }
                else
                {
                    orderBuyerRemark = "备注:" + orderBuyerRemark;
                    // The labelled remark is cut into lines of 10 characters, rounding the line
                    // count up. A 12-character remark becomes 15 characters with its label, so
                    // len2 is 1 plus 1 for the remainder of 5, giving lines of 10 and 5. Line
                    // breaks inside the remark are not removed first.
                    int len2 = orderBuyerRemark.Length / 10;
                    if (orderBuyerRemark.Length % 10 > 0)
                    {
                        len2 = len2 + 1;
                    }
                    for (int i = 0; i < len2; i++)
                    {
                        //一行10个汉字
                        buyerString.Append("  " + new string(orderBuyerRemark.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                //发票抬头
                if (string.IsNullOrEmpty(orderInvoiceTitle))
                {
                }
                else
                {
                    orderInvoiceTitle = "发票:" + orderInvoiceTitle;
                    // Line breaks are stripped before the invoice title is cut into 10-character
                    // lines, so each printed line holds exactly one chunk.
                    orderInvoiceTitle = Regex.Replace(orderInvoiceTitle, @"[\r\n]", "");
                    int len2 = orderInvoiceTitle.Length / 10;
                    if (orderInvoiceTitle.Length % 10 > 0)
                    {
                        len2 = len2 + 1;
                    }
                    for (int i = 0; i < len2; i++)
                    {
                        //一行10个汉字
                        buyerString.Append("  " + new string(orderInvoiceTitle.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                //发票额外信息
                if (string.IsNullOrEmpty(orderInvoiceContent))
                {
                }
                else
                {
                    orderInvoiceContent = "税号:" + orderInvoiceContent;
                    // The tax number is handled like the invoice title: labelled, stripped of line
                    // breaks and cut into 10-character lines.
                    orderInvoiceContent = Regex.Replace(orderInvoiceContent, @"[\r\n]", "");
                    int len2 = orderInvoiceContent.Length / 10;
                    if (orderInvoiceContent.Length % 10 > 0)
                    {
                        len2 = len2 + 1;
                    }
                    for (int i = 0; i < len2; i++)
                    {
                        //一行10个汉字
                        buyerString.Append("  " + new string(orderInvoiceContent.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                // brandName is compared with three codes here, and the result picks the header
                // layout.
                List<String> address = new List<String>();
                // For these three brands the order number, the platform text and the delivery
                // label share one line in the header list.
                if (brandName == "LF"|| brandName == "CX"|| brandName == "ABX")
                {
                    address.Add("  #" + orderIndex + platform + "  给配送\r\n");
                    logger.Debug("给配送打印外卖序列号:"+orderIndex+"给配送打印外卖平台:"+ platform);
                    address.Add("  -----------------------------\r\n");
                }
                else
                {
                    address.Add("  给配送");
                    address.Add("  ------------------------------\r\n");
                    // For the other brands only the platform text 口碑 adds its order line to the
                    // list. The ZITI, WAIDAI, other-aging and 拼好饭 variants below are passed to
                    // PrintTextByPaperWidth with 40 and 60, and they are not added to address.
                    if (platform=="口碑")
                    {
                        address.Add("  **  #" + orderIndex + platform + "点餐**\r\n");
                    }
                    else if (OrderAgingType != null && OrderAgingType != "")
                    {
                        // The branches compare ORDER_AGING_TYPE exactly with ZITI and WAIDAI. Any
                        // other non-empty value gets the plain starred order line.
                        if (OrderAgingType == "ZITI")
                        {
                            //第四个参数指定页面整体设置
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "堂食**\r\n", 40, 60);
                            PrintTextByPaperWidth("  台号:" + tableCode + "\r\n", 40, 60);
                        }
                        else if (OrderAgingType == "WAIDAI")
                        {
                            //第四个参数指定页面整体设置
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "自提**\r\n", 40, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "**\r\n", 40, 60);
                        }
                    }
                    else
                    {
                        // IS_PHF is only checked when ORDER_AGING_TYPE is empty. Only the exact
                        // string "1" selects the 拼好饭 line.
                        if (isPhf == "1")
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "外卖**拼好饭\r\n", 40, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  #" + orderIndex + platform + "\r\n", 40, 60);
                        }
                    }

                }
                // The store name line and everything after it are added to address for every
                // brand.
                address.Add("     *" + poiName + "*\r\n");


                address.Add("   \r\n");
                // An empty ORDER_PRE_DELIVERY_TIME prints the "deliver now" text. Any value at all
                // is printed as given between two label lines.
                if (string.IsNullOrEmpty(orderPreDeliverTime))
                {
                    address.Add("  期望立即送达！\r\n");
                    address.Add("\r\n");
                }
                else
                {
                    address.Add("  期望于\r\n");
                    address.Add("    " + orderPreDeliverTime + "\r\n");
                    address.Add("                 送达\r\n");
                }

                address.Add("  -------------------------\r\n");

                address.Add("  下单时间:" + orderStartTime + "\r\n");
                // The print time is the local clock at the moment the slip is built. The print
                // mode line is fixed text.
                address.Add("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
                address.Add("  打印模式:手动接单打印小票\r\n");
                address.Add("  ------------------------------\r\n");
                // The favorite, remark and invoice lines are added last, as one multi-line string,
                // so the header list mixes single lines with this block.
                address.Add(buyerString.ToString());
                // The header is stored as a list, not as joined text as in the other sections.
                printContentDictionary.Add("printHeader", address);

                //消费者信息
                StringBuilder buyerStringTemp = new StringBuilder();
                buyerStringTemp.Append("  ---------------------\r\n");
                // Line breaks are removed so the wrap below counts only visible characters. A
                // 30-character address prints as lines of 13, 13 and 4.
                buyerAddress = Regex.Replace(buyerAddress, @"[\n\r]", "");//去除地址中的回车换行
                if (buyerAddress.Length > 13)
                {
                    while (buyerAddress.Length > 13)
                    {
                        buyerStringTemp.Append("  " + buyerAddress.Substring(0, 13) + "\r\n");
                        buyerAddress = buyerAddress.Substring(13);
                    }
                }
                // 剩余的地址
                if (buyerAddress.Length > 0)
                {
                    buyerStringTemp.Append("  " + buyerAddress + "\r\n");
                }
                // The mobile, telephone and name each get their own indented line, even when they
                // are empty.
                buyerStringTemp.Append("  " + userPhone + "\r\n");
                buyerStringTemp.Append("  " + useTel + "\r\n");
                buyerStringTemp.Append("  " + userName + "\r\n");
                buyerStringTemp.Append("  ---------------------\r\n");
                printContentDictionary.Add("buyerString", buyerStringTemp.ToString());
              
                StringBuilder itemHeaderTemp = new StringBuilder();
                itemHeaderTemp.Append("  ------------------------------\r\n");
                itemHeaderTemp.Append("  品名    数量/重量    金额  \r\n");
                itemHeaderTemp.Append("  ------------------------------\r\n");
                // The column captions are fixed text. The item rows below pad their own fields to
                // sit roughly under them.
                printContentDictionary.Add("itemHeader", itemHeaderTemp.ToString());

                StringBuilder itemBodyTemp = new StringBuilder();
                //订单物品信息(起始位置)
                foreach (Dictionary<string, object> item in orderItemList)
                {
                    // FOOD_PROPERTY is appended straight after the SKU name. The combined text
                    // wraps at 10 characters, and the unit follows only the last piece.
                    string skuName = item["SKU_NAME"].ToString() + (item["FOOD_PROPERTY"] == null ? "" : item["FOOD_PROPERTY"].ToString());
                    string unitTemp = item["UNIT"] == null ? "" : item["UNIT"].ToString();
                    // For example, a 23-character name prints as 10, 10 and then 3 characters plus
                    // the unit. The quantity and amount follow on the next line, after a 13-space
                    // indent.
                    if (skuName.Length > 10)
                    {
                        while (skuName.Length > 10)
                        {
                            itemBodyTemp.Append("  " + skuName.Substring(0, 10) + "\r\n");
                            skuName = skuName.Substring(10);
                        }
                    }
                    if (skuName.Length > 0)
                    {
                        itemBodyTemp.Append("  " + skuName + "  " + unitTemp + "\r\n");
                        itemBodyTemp.Append("             ");
                    }
                    // 商品描述
                    string quantity = StringUtil.toString(item["QUANTITY"]);
                    // The quantity is right-aligned in three columns before the star. "2" becomes
                    // two spaces followed by "*2", and longer values are written as they are.
                    if (quantity.Length < 3)
                    {
                        for (int m = 0; m < 3 - quantity.Length; m++)
                        {
                            itemBodyTemp.Append(" ");
                        }
                        itemBodyTemp.Append("*").Append(quantity);
                    }
                    else
                    {
                        itemBodyTemp.Append("*").Append(quantity);
                    }
                    itemBodyTemp.Append("   ");
                    // The line amount is PRICE times QUANTITY, shown with two decimals. For
                    // example, 3.5 × 2 gives "7.00". Text that does not convert to a number throws
                    // and ends the whole slip with null.
                    string totalPrice = (Convert.ToDouble(item["PRICE"]) * Convert.ToDouble(item["QUANTITY"])).ToString("F2");
                    if (totalPrice.Length < 4)
                    {
                        for (int m = 0; m < 4 - totalPrice.Length; m++)
                        {
                            itemBodyTemp.Append(" ");
                        }
                        itemBodyTemp.Append(totalPrice);
                    }
                    else
                    {
                        itemBodyTemp.Append(totalPrice);
                    }
                    itemBodyTemp.Append(" \r\n");
                    //套餐处理,记录套餐里面的子项数据
                    if (item["ITEM_TYPE"].ToString()== "1")
                    {
                        // Items with ITEM_TYPE "1" carry their parts as a JSON array in DETAILS.
                        // Each part is printed with the same layout as its parent, but indented
                        // four spaces instead of two. The key names here are camelCase, unlike the
                        // item columns.
                        List<JObject> subItems = JsonConvert.DeserializeObject<List<JObject>>(item["DETAILS"].ToString());
                        foreach (JObject subItem in subItems)
                        {
                            // A part with no foodProperty or unit key gets null from the JObject
                            // indexer and uses an empty string.
                            string skuName2 = subItem["skuName"].ToString() + (subItem["foodProperty"] == null ? "" : subItem["foodProperty"].ToString());
                            string unitTemp2 = subItem["unit"] == null ? "" : subItem["unit"].ToString();
                            if (skuName2.Length > 10)
                            {
                                while (skuName2.Length > 10)
                                {
                                    itemBodyTemp.Append("    " + skuName2.Substring(0, 10) + "\r\n");
                                    skuName2 = skuName2.Substring(10);
                                }
                            }
                            // 剩余的名字
                            if (skuName2.Length > 0)
                            {
                                itemBodyTemp.Append("    " + skuName2 + "  " + unitTemp2 + "\r\n");
                                itemBodyTemp.Append("             ");
                            }
                            // 商品描述
                            string quantity2 = StringUtil.toString(subItem["quantity"]);
                            // The part's quantity is right-aligned in three columns, as for the
                            // parent item.
                            if (quantity2.Length < 3)
                            {
                                for (int m = 0; m < 3 - quantity2.Length; m++)
                                {
                                    itemBodyTemp.Append(" ");
                                }
                                itemBodyTemp.Append("*").Append(quantity2);
                            }
                            else
                            {
                                itemBodyTemp.Append("*").Append(quantity2);
                            }
                            itemBodyTemp.Append("   ");
                            // The part's amount is also price times quantity with two decimals, so
                            // it is shown on top of the parent's own line total.
                            string totalPrice2 = (Convert.ToDouble(subItem["price"]) * Convert.ToDouble(subItem["quantity"])).ToString("F2");
                            if (totalPrice2.Length < 4)
                            {
                                for (int m = 0; m < 4 - totalPrice2.Length; m++)
                                {
                                    itemBodyTemp.Append(" ");
                                }
                                itemBodyTemp.Append(totalPrice2);
                            }
                            else
                            {
                                itemBodyTemp.Append(totalPrice2);
                            }
                            itemBodyTemp.Append(" \r\n");
                        }
                    }
                    
                }
                //订单物品信息(结束位置)
                printContentDictionary.Add("itemBody", itemBodyTemp.ToString());
                //其他费用信息
                StringBuilder otherString = new StringBuilder();
                // The freight and packaging lines are printed only when the value is non-empty and
                // is not the string "0". A value such as "0.00", or a boxed number, is not equal
                // to the string "0", so it still prints. Amounts are right-aligned to 10
                // characters.
                otherString.Append("  ------------其它--------------\r\n");
                
                //配送费
                if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"])
                && !"0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]))
                {
                    otherString.Append("  配送费       " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
                }
                //包装费
                if (
                UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"])
                && !"0".Equals(orderHeaderAndUser["PACKAGING_MONEY"]))
                {
                    // Packaging uses the same test and the same alignment as freight.
                    otherString.Append("  包装费       " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
                }
                //优惠信息
                //优惠信息-起始位置
                if (UtilValidate.isNotEmpty(orderDiscountList))
                {
                    // Each discount prints its code in brackets, followed by its price padded to 5
                    // characters. Where the price lands depends on the code length.
                    foreach (Dictionary<string, object> orderDiscount in orderDiscountList)
                    {
                        String discountCode = orderDiscount["DISCOUNT_CODE"].ToString();
                        String discountPrice = orderDiscount["DISCOUNT_PRICE"].ToString();
                        // A code of up to 15 characters stays on one line with no line break, so
                        // the price follows on the same line.
                        if (discountCode.Length <= 15)
                        {
                            otherString.Append("[" + StringUtil.toString(discountCode) + "]");
                        }
                        else if (discountCode.Length > 15 && discountCode.Length <= 30)
                        {
                            // A code of 16 to 30 characters is split after its first 10
                            // characters. A 20-character code prints 10 characters, a line break,
                            // then the other 10 with the closing bracket, and the price directly
                            // after.
                            string split = discountCode;
                            string str1 = split.Substring(0, 10);
                            string str2 = discountCode.Substring(10, discountCode.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(str1) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(str2) + "]");
                        }
                        else if (discountCode.Length > 30 && discountCode.Length <= 40)
                        {
                            // A code of 31 to 40 characters is split the same way, but the closing
                            // bracket ends its line, so the price goes on a line of its own.
                            // Longer codes are printed whole on one line.
                            string split = discountCode;
                            string str1 = split.Substring(0, 10);
                            string str2 = discountCode.Substring(10, discountCode.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(str1) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(str2) + "]\r\n");
                        }
                        else
                        {
                            otherString.Append("[" + StringUtil.toString(discountCode) + "]\r\n");
                        }
                        // Each discount's price line ends with a line break, so the next discount
                        // starts on a new line.
                        otherString.Append(StringUtil.toString(discountPrice).PadLeft(5, ' ') + "\r\n");
                    }
                }
                //优惠信息-结束位置
                otherString.Append("  优惠合计:           " + totalActivityAmount + "\r\n");
                // totalActivityAmount is printed as the caller passes it, with no formatting. The
                // star row closes the fee section.
                otherString.Append("  *******************************\r\n");
                printContentDictionary.Add("otherString", otherString.ToString());
                //合计金额
                StringBuilder payString = new StringBuilder();
                // 商品价格
                string goodPriceTmp = "商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                // The goods line is padded on the left to 10 characters. "商品价格:" plus "9.00" is 9
                // characters and gets one space, while "25.50" fills the 10 exactly.
                if (goodPriceTmp.Length < 10)
                {
                    for (int i = 0; i < 10 - goodPriceTmp.Length; i++)
                    {
                        payString.Append(" ");
                    }

                }
                payString.Append(goodPriceTmp + "\r\n");

                // 买家实付金额,配送费，包装费
                StringBuilder payString2 = new StringBuilder("(" + orderPayType + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));
                // 商品价格空格
                if (payString2.Length < 12)
                {
                    // The pay line is padded on the left to 12 characters, measured on
                    // "(type)amount". "(在线支付)25.5" is 10 characters, so it gets 2 spaces, and "元"
                    // is then added after the amount.
                    for (int i = 0; i < 12 - payString2.Length; i++)
                    {
                        payString.Append(" ");
                    }
                }
                // ORDER_BUYER_PAYABLE_MONEY is printed as stored, not reformatted to two decimals
                // like the goods price.
                payString.Append("(" + orderPayType + ")");
                payString.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元\r\n");
                payString.Append(" \r\n");
                payString.Append(" \r\n");
                // The barcode branch runs only when barCode is exactly "打印", both version fields
                // are non-empty and equal, and the version is one of the listed strings.
                if (barCode == "打印")
                {
                    if (PosCommons.Model.UserModel.AttrationItem.cDllVersion != null && PosCommons.Model.UserModel.AttrationItem.cDllVersion != "")
                    {
                        if(PosCommons.Model.UserModel.AttrationItem.posDllVersion != null && PosCommons.Model.UserModel.AttrationItem.posDllVersion != "")
                        {
                        if (PosCommons.Model.UserModel.AttrationItem.cDllVersion == PosCommons.Model.UserModel.AttrationItem.posDllVersion)
                        {

                            // The version must match one entry of a fixed list exactly, including
                            // the "_REL" forms. Any other value skips the barcode and the order ID
                            // lines.
                            if (PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.42" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.42_REL" ||
                               PosCommons.Model.UserModel.AttrationItem.posDllVersion == "2.0.1.1" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "2.0.1.1_REL" ||
                               PosCommons.Model.UserModel.AttrationItem.posDllVersion == "3, 0, 0, 22" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "3, 0, 0, 22_REL" ||
                               PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.0.2" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.0.2_REL" ||
                               PosCommons.Model.UserModel.AttrationItem.posDllVersion == "10.20.6.9" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "10.20.6.9_REL" ||
                               PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.41" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.41_REL")
                            {
                                    //系统打印 平台单号
                                    payString.Append(" \r\n");
                                    // The pay text built so far, with one blank line added, is
                                    // passed to PrintTextByPaperWidth with 24 and 60. This happens
                                    // before doNotPrintTakeBarCode is called with the platform
                                    // order ID.
                                    PrintTextByPaperWidth(payString.ToString(), 24, 60);
                                    // The folder argument is a relative path string, and the value
                                    // sent is PLAT_ORDER_ID. A missing key throws here and the
                                    // slip returns null.
                                    doNotPrintTakeBarCode("zy\\TAKE", orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
                                    payString.Append(" \r\n");
                                    // The order ID is added to the pay text after the earlier
                                    // PrintTextByPaperWidth call. It therefore appears only in the
                                    // returned payString.
                                    payString.Append("  " + orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
                                    logger.Debug("printTakeOutDeliverTicketTemp打印条形码成功：" + orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
                            }
                        }
                    }
                }
                }
                // payString is stored whether or not the barcode branch ran. It always holds the
                // goods line and the pay line.
                printContentDictionary.Add("payString", payString.ToString());

                // BeginPrint is called only once every section has been built and stored.
                BeginPrint(8);

                // The platform text is mapped to a short key by the first substring match, in this
                // order. A name that matches none of them is passed on unchanged. The header has
                // already used the original text.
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
                // printWaiMai gets the platform order ID and the mapped key. The dictionary is
                // returned only if this call completes without throwing.
                printWaiMai(orderHeaderAndUser["PLAT_ORDER_ID"].ToString(), platform);
                return printContentDictionary;

            }
            catch (Exception ex)
            {
                // Any exception, such as a missing key or a number that cannot be parsed, is
                // logged with its full text, and the caller gets null, the same as for a skipped
                // slip.
                logger.Error("PrintTicket printTakeOutDeliverTicketTemp catch:" + ex.ToString());
                return null;
            }
        }
		#endregion
    }
}
