/*
 * Builds the text sections of a takeout delivery ticket from an order header dictionary, its item
 * rows and its discount rows, then starts printing. The method formats each section with
 * fixed-width padding and wrapping and stores it in a dictionary under printHeader, buyerString,
 * itemHeader, itemBody, otherString and payString. It then calls BeginPrint(8) and printWaiMai
 * with the platform order id and a short platform code. The static brandName read from PosSetting
 * picks the header layout. The method returns null when the print setting says to skip this slip,
 * and also when any step throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using NLog;
using PosCommons.CommonMethod;
using PosCommons.Model.UserModel;
using System.Text;
using PosCommons.Setting;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using PosCommons.Model;

namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        /// <summary>
        /// The method parameters named sumMoney, subtractMoney and receivedMoney hide these fields,
        /// so the method never reads or writes them. sumMoney (total) and receivedMoney (amount
        /// received) are receipt inputs the calling program sets before printTicket/SaleOrderPrint.
        /// </summary>
        public static string sumMoney = "";
        /// <summary>
        /// Private and never read or written by printTakeOutDeliverTicketTemp, because the method's
        /// parameter of the same name hides it.
        /// </summary>
        private static string subtractMoney = "";
        public static string receivedMoney = "";
        /// <summary>
        /// Shared logger for the PrintTicket partial class, used for the debug trace and for the
        /// error text written by the catch block.
        /// </summary>
        private static Logger logger = PosLog.getLogger("PrintTicket");

        /// <summary>
        /// Read once, when the type is initialised, so a later change to the brand_name setting
        /// does not change the header layout chosen in this process.
        /// </summary>
        private static String brandName = PosCommons.Setting.PosSetting.getInstance().getValue("brand_name");

        /// <summary>
        /// 打印外卖配送订单小票
        /// </summary>
        /// <param name="orderHeaderAndUser"></param>
        /// <param name="orderItemList"></param>
        /// <param name="orderDiscountList"></param>
        /// <param name="sumMoney"></param>
        /// <param name="totalActivityAmount"></param>
        /// <param name="subtractMoney"></param>
        /// <param name="receivedMoney"></param>
        /// <param name="manualTakeOrdersStatus"></param>
        public static Dictionary<String, Object> printTakeOutDeliverTicketTemp(Dictionary<String, Object> orderHeaderAndUser,
            List<Dictionary<String, Object>> orderItemList,
            List<Dictionary<String, Object>> orderDiscountList,
            String sumMoney,
            String totalActivityAmount, String subtractMoney, String receivedMoney, String manualTakeOrdersStatus,String printSmallTicket, String barCode)
        {

            // Every failure inside the try block, such as a missing dictionary key, a non-numeric
            // amount or bad DETAILS JSON, lands in the catch block and ends in a null return.
            try
            {
              // When the setting asks for the customer copy only (只打印客户联) or for no takeout slip
              // (不打印外卖单), the method returns null before building or printing anything. A null
              // printSmallTicket throws here and also yields null through the catch block.
              if (printSmallTicket.Contains("只打印客户联") || printSmallTicket.Contains("不打印外卖单"))
              {
                return null;
              }
                Dictionary<String, Object> returnDc = new Dictionary<String, Object>();
                //配送单数据
                string platformCode = StringUtil.toString(orderHeaderAndUser["PLATFORM"]);
                string shopName = StringUtil.toString(orderHeaderAndUser["POI_NAME"]);
                string order_index = StringUtil.toString(orderHeaderAndUser["ORDER_INDEX"]);
                string expect_send_time = StringUtil.toString(orderHeaderAndUser["EXPECT_SEND_TIME"]);
                string buyerTime = StringUtil.toString(orderHeaderAndUser["ORDER_START_TIME"]);
                string buyer_remark = StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_REMARK"]);
                string collectPoi = StringUtil.toString(orderHeaderAndUser["IS_FAVORITE"]);//小程序的客户收藏门店
                string buyerName = StringUtil.toString(orderHeaderAndUser["BUYER_FULL_NAME"]);
                string buyerPhone = "";
                if (orderHeaderAndUser.ContainsKey("BUYER_MOBILE"))
                    buyerPhone = StringUtil.toString(orderHeaderAndUser["BUYER_MOBILE"]);

                string buyerTelephone = "";
                if (orderHeaderAndUser.ContainsKey("BUYER_TELEPHONE"))
                    buyerTelephone = StringUtil.toString(orderHeaderAndUser["BUYER_TELEPHONE"]);

                string province = StringUtil.toString(orderHeaderAndUser["PROVINCE"]);
                string city = StringUtil.toString(orderHeaderAndUser["CITY"]);
                string district = StringUtil.toString(orderHeaderAndUser["DISTRICT"]);
                string buyerAddress = StringUtil.toString(orderHeaderAndUser["BUYER_FULL_ADDRESS"]);
                string preDeliveryTime = StringUtil.toString(orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"]);
                string orderPayType = StringUtil.toString(orderHeaderAndUser["ORDER_PAY_TYPE"]);
                string orderAgingType = StringUtil.toString(orderHeaderAndUser["ORDER_AGING_TYPE"]);
                string invoiceTitle = StringUtil.toString(orderHeaderAndUser["ORDER_INVOICE_TITLE"]);
                string invoiceContent = StringUtil.toString(orderHeaderAndUser["ORDER_INVOICE_CONTENT"]);
                string table_name = StringUtil.toString(orderHeaderAndUser["TABLE_NAME"]);
                string isPHF = StringUtil.toString(orderHeaderAndUser["IS_PHF"]);

                // Only the exact string "1" is labelled cash on delivery (货到付款). Any other value,
                // including an empty one, is labelled online payment (在线支付).
                if (orderPayType.Equals("1"))
                {
                    orderPayType = "货到付款";
                }
                else
                {
                    orderPayType = "在线支付";
                }

                StringBuilder headerSB = new StringBuilder();
                // Province, city, district and street are joined with no separator, so the wrap at
                // 13 characters further down runs over the whole joined string.
                buyerAddress = province + city + district + buyerAddress;

                // The favourite-store line is added only when IS_FAVORITE is non-empty.
                if (!string.IsNullOrEmpty(collectPoi))
                {
                    collectPoi = "收藏门店:" + collectPoi;
                    headerSB.Append("  " + collectPoi + "\r\n");
                }

                // An empty remark still prints the 备注: label. Because a CRLF is added to the label
                // and then another one after it, a blank line follows the label.
                if (string.IsNullOrEmpty(buyer_remark))
                {
                    buyer_remark = "备注:" + "\r\n";
                    headerSB.Append("  " + buyer_remark + "\r\n");
                }
                else
                {
                    buyer_remark = "备注:" + buyer_remark;

                    // Ceiling division into 10-character lines. For example, a 12-character remark
                    // becomes 15 characters with the 备注: prefix, giving 15/10 = 1 with remainder
                    // 5, so two lines of 10 and 5 characters.
                    int strCount = buyer_remark.Length / 10;
                    if ((buyer_remark.Length) % 10 > 0)
                    {
                        strCount = strCount + 1;
                    }

                    for (int p = 0; p < strCount; p++)
                    {
                        // Skip and Take work on chars, so each chunk is 10 UTF-16 units whatever
                        // the printed width of the characters.
                        headerSB.Append("  " + (new string(buyer_remark.Skip(p * 10).Take(10).ToArray())) + "\r\n");
                    }
                }

                if ((!string.IsNullOrEmpty(invoiceTitle)))
                {
                    invoiceTitle = "发票:" + invoiceTitle;
                    // CR and LF are removed before wrapping, so each 10-character chunk prints as
                    // exactly one line.
                    invoiceTitle = Regex.Replace(invoiceTitle, @"[\n\r]", "");
                    int strCount = invoiceTitle.Length / 10;
                    if ((invoiceTitle.Length) % 10 > 0)
                    {
                        strCount = strCount + 1;
                    }

                    for (int p = 0; p < strCount; p++)
                    {
                        headerSB.Append("  " + (new string(invoiceTitle.Skip(p * 10).Take(10).ToArray())) + "\r\n");
                    }
                }

                if ((!string.IsNullOrEmpty(invoiceContent)))
                {
                    invoiceContent = "税号:" + invoiceContent;
                    // Same removal of line breaks and 10-character wrapping as the invoice title,
                    // applied to the tax number.
                    invoiceContent = Regex.Replace(invoiceContent, @"[\n\r]", "");
                    int strCount = invoiceContent.Length / 10;
                    if ((invoiceContent.Length) % 10 > 0)
                    {
                        strCount = strCount + 1;
                    }

                    for (int p = 0; p < strCount; p++)
                    {
                        headerSB.Append("  " + (new string(invoiceContent.Skip(p * 10).Take(10).ToArray())) + "\r\n");
                    }
                }

                // Lines are collected in order and stored under printHeader. The buyer remark,
                // invoice and tax lines built above are appended at the end as one string.
                List<string> printHeader = new List<string>();

                // For these three brand values, one line carries the order index, the platform and
                // the 给配送 label, followed by a 32-dash rule.
                if (brandName == "LF" || brandName == "CX" || brandName == "ABX")
                {
                    printHeader.Add("  #" + order_index + platformCode + "  给配送" + "\r\n");
                    logger.Debug("给配送打印外卖序列号:" + order_index + "给配送打印外卖平台:" + platformCode);
                    printHeader.Add("  " + "--------------------------------" + "\r\n");
                }
                else
                {
                    // This label has no trailing CRLF, so the dash rule added next follows it
                    // directly in the joined text.
                    printHeader.Add("  " + "给配送");
                    printHeader.Add("  " + "------------------------------" + "\r\n");
                    // 口碑 orders get a starred line with the 点餐 label, and that line goes into
                    // printHeader.
                    if (platformCode == "口碑")
                    {
                        printHeader.Add("  " + "**" + "  " + "#" + order_index + platformCode + "点餐" + "**" + "\r\n");
                    }
                    else if (orderAgingType != null && orderAgingType != "")
                    {
                        // In this branch and the ones below, the starred line goes straight to
                        // PrintTextByPaperWidth with arguments 40 and 60 rather than into
                        // printHeader, so it is not part of the returned header list. ZITI adds 堂食
                        // and a table-number line; WAIDAI adds 自提.
                        if (orderAgingType == "ZITI")
                        {
                            PrintTextByPaperWidth("  " + "**" + "  " + "#" + order_index + platformCode + "堂食" + "**" + "\r\n", 40, 60);
                            PrintTextByPaperWidth("  " + "台号:" + table_name + "\r\n", 40, 60);
                        }
                        else if (orderAgingType == "WAIDAI")
                        {
                            PrintTextByPaperWidth("  " + "**" + "  " + "#" + order_index + platformCode + "自提" + "**" + "\r\n", 40, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  " + "**" + "  " + "#" + order_index + platformCode + "**" + "\r\n", 40, 60);
                        }
                    }
                    else
                    {
                        // With no aging type, IS_PHF "1" adds the 外卖 and 拼好饭 labels. Any other
                        // value prints only the index and the platform.
                        if (isPHF == "1")
                        {
                            PrintTextByPaperWidth("  " + "**" + "  " + "#" + order_index + platformCode + "外卖" + "**" + "拼好饭" + "\r\n", 40, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  " + "#" + order_index + platformCode + "\r\n", 40, 60);
                        }
                    }
                }
                printHeader.Add("     " + "*" + shopName + "*" + "\r\n");
                printHeader.Add("   " + "\r\n");
                // An empty pre-delivery time prints 期望立即送达 followed by a blank line. Otherwise the
                // time sits on its own line between 期望于 and 送达.
                if (string.IsNullOrEmpty(preDeliveryTime))
                {
                    printHeader.Add("  " + "期望立即送达！" + "\r\n");
                    printHeader.Add("\r\n");
                }
                else
                {
                    printHeader.Add("  " + "期望于" + "\r\n");
                    printHeader.Add("    " + preDeliveryTime + "\r\n");
                    printHeader.Add("                 " + "送达" + "\r\n");
                }
                printHeader.Add("  " + "-------------------------" + "\r\n");
                printHeader.Add("  " + "下单时间:" + @buyerTime + "\r\n");
                // The print time comes from the local clock at the moment the ticket is built, not
                // from the order data.
                printHeader.Add("  " + "打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
                printHeader.Add("  " + "打印模式:手动接单打印小票" + "\r\n");
                printHeader.Add("  " + "------------------------------" + "\r\n");
                // The remark, invoice and tax-number block goes in as one multi-line string after
                // the fixed header lines.
                printHeader.Add(headerSB.ToString());

                returnDc.Add("printHeader", printHeader);

                //买家信息部分
                StringBuilder buyerSB = new StringBuilder();
                buyerSB.Append("  " + "---------------------" + "\r\n");
                // Line breaks are removed so that the 13-character chunks below match printed
                // lines.
                buyerAddress = Regex.Replace(buyerAddress, @"[\n\r]", "");
                if (buyerAddress.Length > 13)
                {
                    // Each pass emits the first 13 characters and keeps the rest. A 30-character
                    // address gives two lines of 13, and the remaining 4 characters are printed by
                    // the check below.
                    while (buyerAddress.Length > 13)
                    {
                        buyerSB.Append("  " + buyerAddress.Substring(0, 13) + "\r\n");
                        buyerAddress = buyerAddress.Substring(13);

                    }
                }

                if (buyerAddress.Length > 0)
                {
                    buyerSB.Append("  " + buyerAddress + "\r\n");
                }
                // Mobile and telephone lines are written even when empty, and then appear as blank
                // indented lines.
                buyerSB.Append("  " + buyerPhone + "\r\n");
                buyerSB.Append("  " + buyerTelephone + "\r\n");
                buyerSB.Append("  " + buyerName + "\r\n");
                buyerSB.Append("  " + "---------------------" + "\r\n");
                returnDc.Add("buyerString", buyerSB.ToString());

                //商品表头部分
                StringBuilder itemHeaderSB = new StringBuilder();
                itemHeaderSB.Append("  " + "------------------------------" + "\r\n");
                itemHeaderSB.Append("  " + "    品名    数量/重量      金额  " + "\r\n");
                itemHeaderSB.Append("  " + "------------------------------" + "\r\n");
                returnDc.Add("itemHeader", itemHeaderSB.ToString());

                //商品的部分
                StringBuilder itemSB = new StringBuilder();
                foreach (Dictionary<String, Object> orderItem in orderItemList)
                {
                    // A null FOOD_PROPERTY or UNIT becomes an empty string. A null SKU_NAME throws
                    // and ends in the catch block.
                    string skuName = orderItem["SKU_NAME"].ToString() + (orderItem["FOOD_PROPERTY"] == null ? "" : orderItem["FOOD_PROPERTY"].ToString());
                    string unit = orderItem["UNIT"] == null ? "" : orderItem["UNIT"].ToString();
                    // Names are wrapped at 10 characters. When the length is an exact multiple of
                    // 10 the loop uses up the whole name, so the unit and the 15-space indent are
                    // skipped and the quantity starts at the beginning of the next line.
                    if (skuName.Length > 10)
                    {
                        while (skuName.Length > 10)
                        {
                            itemSB.Append("  " + skuName.Substring(0, 10) + "\r\n");
                            skuName = skuName.Substring(10);
                        }
                    }
                    if (skuName.Length > 0)
                    {
                        itemSB.Append("  " + skuName + "  " + unit + "\r\n");
                        itemSB.Append("               ");
                    }

                    String quantity = StringUtil.toString(orderItem["QUANTITY"]);
                    // The quantity is left-padded so that the asterisk and the value fill 7
                    // columns. For "2", five spaces are added, then "*2". Values of 6 or more
                    // characters are written with no padding.
                    if (quantity.Length < 6)
                    {
                        for (int i = 0; i < 6 - quantity.Length; i++)
                        {
                            itemSB.Append(" ");
                        }

                        itemSB.Append("*").Append(quantity);
                    }
                    else
                    {
                        itemSB.Append("*").Append(quantity);
                    }

                    itemSB.Append("   ");

                    // The line total is PRICE times QUANTITY as doubles, formatted with two
                    // decimals. For example, 12.5 × 2 gives "25.00", which gets 3 leading spaces
                    // to fill 8 columns.
                    String itemTotalMoney = (Convert.ToDouble(orderItem["PRICE"]) * Convert.ToDouble(orderItem["QUANTITY"])).ToString("F2");
                    if (itemTotalMoney.Length < 8)
                    {
                        for (int i = 0; i < 8 - itemTotalMoney.Length; i++)
                        {
                            itemSB.Append(" ");
                        }

                        itemSB.Append(itemTotalMoney);
                    }
                    else
                    {
                        itemSB.Append(itemTotalMoney);
                    }

                    itemSB.Append(" " + "\r\n");


                    // When ITEM_TYPE is "1", DETAILS must hold a JSON array of objects with
                    // skuName, quantity and price. Each sub-item is formatted like a top-level
                    // item but indented by 4 spaces instead of 2.
                    if (orderItem["ITEM_TYPE"].ToString() == "1")
                    {
                        List<JObject> details = JsonConvert.DeserializeObject<List<JObject>>(orderItem["DETAILS"].ToString());
                        foreach (JObject jo in details)
                        {
                            // The JObject indexer returns null for an absent property, so a
                            // missing foodProperty or unit becomes an empty string, while a
                            // missing skuName throws.
                            string skuName1 = jo["skuName"].ToString() + (jo["foodProperty"] == null ? "" : jo["foodProperty"].ToString());
                            string unit1 = jo["unit"] == null ? "" : jo["unit"].ToString();
                            if (skuName1.Length > 10)
                            {
                                while (skuName1.Length > 10)
                                {
                                    itemSB.Append("    " + skuName1.Substring(0, 10) + "\r\n");
                                    skuName1 = skuName1.Substring(10);
                                }
                            }
                            if (skuName1.Length > 0)
                            {
                                itemSB.Append("    " + skuName1 + "  " + unit1 + "\r\n");
                                itemSB.Append("               ");
                            }

                            String quantity1 = StringUtil.toString(jo["quantity"]);
                            if (quantity1.Length < 6)
                            {
                                for (int i = 0; i < 6 - quantity1.Length; i++)
                                {
                                    itemSB.Append(" ");
                                }

                                itemSB.Append("*").Append(quantity1);
                            }
                            else
                            {
                                itemSB.Append("*").Append(quantity1);
                            }

                            itemSB.Append("   ");

                            String itemTotalMoney1 = (Convert.ToDouble(jo["price"]) * Convert.ToDouble(jo["quantity"])).ToString("F2");
                            if (itemTotalMoney1.Length < 8)
                            {
                                for (int i = 0; i < 8 - itemTotalMoney1.Length; i++)
                                {
                                    itemSB.Append(" ");
                                }

                                itemSB.Append(itemTotalMoney1);
                            }
                            else
                            {
                                itemSB.Append(itemTotalMoney1);
                            }

                            itemSB.Append(" " + "\r\n");
                        }


                    }

                }
                returnDc.Add("itemBody", itemSB.ToString());

                //价格部分
                StringBuilder otherSB = new StringBuilder();
                otherSB.Append("  " + "------------其它--------------" + "\r\n");

                // The delivery fee is printed only when UtilValidate.isNotEmpty accepts it and it
                // is not equal to the string "0". The amount is right-aligned in 10 columns.
                if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) && !("0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"])))
                {
                    otherSB.Append("  " + "配送费" + "                " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
                }

                // The packaging fee uses the same rule and alignment as the delivery fee.
                if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) && !("0".Equals(orderHeaderAndUser["PACKAGING_MONEY"])))
                {
                    otherSB.Append("  " + "包装费" + "                " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
                }

                if (UtilValidate.isNotEmpty(orderDiscountList))
                {
                    foreach (Dictionary<String, Object> orderDiscount in orderDiscountList)
                    {
                        String discountCode = orderDiscount["DISCOUNT_CODE"].ToString();
                        String discountPrice = orderDiscount["DISCOUNT_PRICE"].ToString();
                        // Codes of up to 15 characters stay on one bracketed line with no break,
                        // so the padded price that follows lands on the same line.
                        if (discountCode.Length <= 15)
                        {
                            otherSB.Append("[" + StringUtil.toString(discountCode) + "]");
                        }
                        else if (discountCode.Length > 15 && discountCode.Length <= 30)
                        {
                            string discountcodes = discountCode;
                            string discountcode1 = discountcodes.Substring(0, 10);
                            string discountcode2 = discountCode.Substring(10, discountCode.ToString().Length - 10);
                            otherSB.Append("[" + StringUtil.toString(discountcode1) + "\r\n");
                            otherSB.Append("  " + StringUtil.toString(discountcode2) + "]");
                        }
                        else if (discountCode.Length > 30 && discountCode.Length <= 40)
                        {
                            string discountcodes = discountCode;
                            string discountcode1 = discountcodes.Substring(0, 10);
                            string discountcode2 = discountCode.Substring(10, discountCode.ToString().Length - 10);
                            otherSB.Append("[" + StringUtil.toString(discountcode1) + "\r\n");
                            otherSB.Append("  " + StringUtil.toString(discountcode2) + "]" + "\r\n");
                        }
                        else
                        {
                            // Codes longer than 40 characters are printed whole, with the price on
                            // the next line.
                            otherSB.Append("[" + StringUtil.toString(discountCode) + "]" + "\r\n");
                        }

                        // Each discount price is left-padded to at least 5 characters and ends its
                        // row.
                        otherSB.Append(StringUtil.toString(discountPrice).PadLeft(5, ' ') + "\r\n");

                    }
                }

                // The total discount is printed exactly as passed in, with no numeric formatting.
                otherSB.Append("  " + "优惠合计:" + "               " + totalActivityAmount + "\r\n");
                otherSB.Append("  " + "********************************" + "\r\n");
                returnDc.Add("otherString", otherSB.ToString());

                //支付部分
                StringBuilder paySB = new StringBuilder();
                String sumMoney1 = "商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                if (sumMoney1.Length < 22)
                {
                    for (int i = 0; i < 22 - sumMoney1.Length; i++)
                    {
                        paySB.Append(" ");
                    }
                }
                paySB.Append(sumMoney1 + "\r\n");

                // The padding width is worked out from the label plus the payable amount, without
                // the 元 suffix. For example, "(在线支付)30.5" is 10 characters, so 6 spaces are
                // written first.
                StringBuilder orderMoney = new StringBuilder("(" + orderPayType + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));
                if (orderMoney.Length < 16)
                {
                    for (int i = 0; i < 16 - orderMoney.Length; i++)
                    {
                        paySB.Append(" ");
                    }
                }
                paySB.Append("(" + orderPayType + ")");
                paySB.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元" + "\r\n");
                paySB.Append(" " + "\r\n");
                paySB.Append(" " + "\r\n");

                // The barcode step runs only when barCode is exactly "打印" and both AttrationItem
                // version strings are non-empty, equal to each other and in the listed set.
                if (barCode == "打印")
                {
                  if (!string.IsNullOrEmpty(PosCommons.Model.UserModel.AttrationItem.cDllVersion) && !string.IsNullOrEmpty(PosCommons.Model.UserModel.AttrationItem.posDllVersion))
                  {
                    if (PosCommons.Model.UserModel.AttrationItem.cDllVersion == PosCommons.Model.UserModel.AttrationItem.posDllVersion &&
                        (PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.42" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.42_REL" ||
                         PosCommons.Model.UserModel.AttrationItem.posDllVersion == "2.0.1.1" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "2.0.1.1_REL" ||
                         PosCommons.Model.UserModel.AttrationItem.posDllVersion == "3, 0, 0, 22" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "3, 0, 0, 22_REL" ||
                         PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.0.2" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.0.2_REL" ||
                         PosCommons.Model.UserModel.AttrationItem.posDllVersion == "10.20.6.9" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "10.20.6.9_REL" ||
                         PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.41" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.41_REL"))
                    {
                        paySB.Append(" " + "\r\n");
                        // The pay text built so far is sent to PrintTextByPaperWidth with
                        // arguments 24 and 60 before doNotPrintTakeBarCode runs. The order id line
                        // is added to paySB only after that call.
                        PrintTextByPaperWidth(paySB.ToString(), 24, 60);
                        doNotPrintTakeBarCode("zy\\TAKE", orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
                        paySB.Append(" " + "\r\n");
                        paySB.Append("  " + orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
                        logger.Debug("printTakeOutDeliverTicketTemp打印条形码成功：" + orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
                    }
                  }
                }


            // The stored payString is the whole of paySB, including any barcode lines added above.
            returnDc.Add("payString", paySB.ToString());

                //先打印整个外卖小票
                BeginPrint(8);

                // The platform display name is mapped by substring to a short code, and the first
                // match wins. A name that matches none is passed on unchanged.
                if (platformCode.Contains("饿了么"))
                {
                    platformCode = "eleme";
                }
                else if (platformCode.Contains("美团"))
                {
                    platformCode = "meituan";
                }
                else if (platformCode.Contains("小程序"))
                {

                    platformCode = "qimai";
                }
                else if (platformCode.Contains("京东"))
                {
                    platformCode = "jdhome";
                }
                else if (platformCode.Contains("抖音"))
                {
                    platformCode = "douyin";
                }
                // PLAT_ORDER_ID must be present and non-null, otherwise the call throws and the
                // method returns null even though BeginPrint has already run.
                printWaiMai(orderHeaderAndUser["PLAT_ORDER_ID"].ToString(), platformCode);





                // The caller receives the section strings under the six keys added above.
                // printHeader is a List<string>; the others are plain strings.
                return returnDc;

            }
            catch (Exception ex)
            {

                // The full exception text is logged. Returning null makes a failure look the same
                // to the caller as the skip case at the top of the method.
                logger.Error("PrintTicket printTakeOutDeliverTicketTemp catch:" + ex.ToString());
                return null;
            }
        }

    }
}
