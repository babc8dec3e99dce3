/*
 * Turns one takeout order into a text receipt and prints it line by line through
 * PrintTextByPaperWidth, then waits for the shared static isPrint flag before it starts the print
 * job. The inputs are an order header dictionary, a list of item rows and a list of discount rows.
 * The printSmallTicket text decides what is composed: the delivery copy, the customer copy, both,
 * or no copy at all. Header fields are read once into strings, and the remark block is built
 * before either copy. Each copy builds its own item, fee and discount text. The trailing blank
 * lines, and an optional barcode, are sent last, and the status of that final call decides whether
 * BeginPrint and printWaiMai run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PosCommons.CommonMethod;
using PosCommons.UI;
using NLog;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics;
using Newtonsoft.Json;
using PosCommons.Model;
namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        /// <summary>
        /// 打印的外卖的购买者的票据
        /// </summary>
        /// <param name="orderHeaderAndUser"></param>
        public static void printTakeOutBuyerTicketAboutS373(Dictionary<String, Object> orderHeaderAndUser, List<Dictionary<String, Object>> orderItemList, List<Dictionary<String, Object>> orderDiscountList, String sumMoney, String totalActivityAmount,
            String subtractMoney, String receivedMoney, String manualTakeOrdersStatus,String printSmallTicket,String barCode)
        {
            // Every exception in this block ends in the catch. That includes a missing or null key
            // in an item, discount or header lookup, an unparsable number and bad DETAILS JSON.
            // Text already passed to PrintTextByPaperWidth is not taken back.
            try
            {
                // This test needs an exact match. The copy modes below are found with Contains, so
                // any other value that holds none of those phrases prints no copy but still sends
                // the tail lines and reaches the print step.
                if (printSmallTicket == "不打印外卖单")
                {
                    return;
                }
                #region 打印票据

                // Every header field uses the same pattern. An absent key and a null value both
                // become an empty string, so the concatenations and Length checks below do not
                // meet null from these lookups.
                String platform = orderHeaderAndUser.ContainsKey("PLATFORM") ? (orderHeaderAndUser["PLATFORM"] == null ? "" : orderHeaderAndUser["PLATFORM"].ToString()) : "";
                String poiName = orderHeaderAndUser.ContainsKey("POI_NAME") ? (orderHeaderAndUser["POI_NAME"] == null ? "" : orderHeaderAndUser["POI_NAME"].ToString()) : "";
                String orderIndex = orderHeaderAndUser.ContainsKey("ORDER_INDEX") ? (orderHeaderAndUser["ORDER_INDEX"] == null ? "" : orderHeaderAndUser["ORDER_INDEX"].ToString()) : "";
                String expectSendTime = orderHeaderAndUser.ContainsKey("EXPECT_SEND_TIME") ? (orderHeaderAndUser["EXPECT_SEND_TIME"] == null ? "" : orderHeaderAndUser["EXPECT_SEND_TIME"].ToString()) : "";
                String orderStartTime = orderHeaderAndUser.ContainsKey("ORDER_START_TIME") ? (orderHeaderAndUser["ORDER_START_TIME"] == null ? "" : orderHeaderAndUser["ORDER_START_TIME"].ToString()) : "";
                String orderBuyerRemark = orderHeaderAndUser.ContainsKey("ORDER_BUYER_REMARK") ? (orderHeaderAndUser["ORDER_BUYER_REMARK"] == null ? "" : orderHeaderAndUser["ORDER_BUYER_REMARK"].ToString()) : "";
                String isFavorite = orderHeaderAndUser.ContainsKey("IS_FAVORITE") ? (orderHeaderAndUser["IS_FAVORITE"] == null ? "" : orderHeaderAndUser["IS_FAVORITE"].ToString()) : "";
                String buyerFullName = orderHeaderAndUser.ContainsKey("BUYER_FULL_NAME") ? (orderHeaderAndUser["BUYER_FULL_NAME"] == null ? "" : orderHeaderAndUser["BUYER_FULL_NAME"].ToString()) : "";
                String buyerMobile = orderHeaderAndUser.ContainsKey("BUYER_MOBILE") ? (orderHeaderAndUser["BUYER_MOBILE"] == null ? "" : orderHeaderAndUser["BUYER_MOBILE"].ToString()) : "";
                String buyerTelephone = orderHeaderAndUser.ContainsKey("BUYER_TELEPHONE") ? (orderHeaderAndUser["BUYER_TELEPHONE"] == null ? "" : orderHeaderAndUser["BUYER_TELEPHONE"].ToString()) : "";
                String province = orderHeaderAndUser.ContainsKey("PROVINCE") ? (orderHeaderAndUser["PROVINCE"] == null ? "" : orderHeaderAndUser["PROVINCE"].ToString()) : "";
                String city = orderHeaderAndUser.ContainsKey("CITY") ? (orderHeaderAndUser["CITY"] == null ? "" : orderHeaderAndUser["CITY"].ToString()) : "";
                String district = orderHeaderAndUser.ContainsKey("DISTRICT") ? (orderHeaderAndUser["DISTRICT"] == null ? "" : orderHeaderAndUser["DISTRICT"].ToString()) : "";
                String buyerFullAddress = orderHeaderAndUser.ContainsKey("BUYER_FULL_ADDRESS") ? (orderHeaderAndUser["BUYER_FULL_ADDRESS"] == null ? "" : orderHeaderAndUser["BUYER_FULL_ADDRESS"].ToString()) : "";
                String payType = orderHeaderAndUser.ContainsKey("ORDER_PAY_TYPE") ? (orderHeaderAndUser["ORDER_PAY_TYPE"] == null ? "" : orderHeaderAndUser["ORDER_PAY_TYPE"].ToString()) : "";
                String orderAgingType = orderHeaderAndUser.ContainsKey("ORDER_AGING_TYPE") ? (orderHeaderAndUser["ORDER_AGING_TYPE"] == null ? "" : orderHeaderAndUser["ORDER_AGING_TYPE"].ToString()) : "";
                String orderInvoiceTitle = orderHeaderAndUser.ContainsKey("ORDER_INVOICE_TITLE") ? (orderHeaderAndUser["ORDER_INVOICE_TITLE"] == null ? "" : orderHeaderAndUser["ORDER_INVOICE_TITLE"].ToString()) : "";
                String orderInvoiceContent = orderHeaderAndUser.ContainsKey("ORDER_INVOICE_CONTENT") ? (orderHeaderAndUser["ORDER_INVOICE_CONTENT"] == null ? "" : orderHeaderAndUser["ORDER_INVOICE_CONTENT"].ToString()) : "";
                String tableName = orderHeaderAndUser.ContainsKey("TABLE_NAME") ? (orderHeaderAndUser["TABLE_NAME"] == null ? "" : orderHeaderAndUser["TABLE_NAME"].ToString()) : "";
                String isPhf = orderHeaderAndUser.ContainsKey("IS_PHF") ? (orderHeaderAndUser["IS_PHF"] == null ? "" : orderHeaderAndUser["IS_PHF"].ToString()) : "";
                // Only the exact value "1" becomes cash on delivery. Every other value, including
                // an empty or missing ORDER_PAY_TYPE, is labelled online payment.
                if (payType.Equals("1"))
                {
                    payType = "货到付款";
                }
                else
                {
                    payType = "在线支付";
                }
                String orderPreDeliveryTime = orderHeaderAndUser.ContainsKey("ORDER_PRE_DELIVERY_TIME") ? (orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"] == null ? "" : orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"].ToString()) : "";
                String platOrderId = orderHeaderAndUser.ContainsKey("PLAT_ORDER_ID") ? (orderHeaderAndUser["PLAT_ORDER_ID"] == null ? "" : orderHeaderAndUser["PLAT_ORDER_ID"].ToString()) : "";
                // poiNameStringBuilder and keyAndValueStringBuilder are filled only inside the
                // delivery copy. remarkStringBuilder is filled before the copy selection but
                // printed only by the delivery copy.
                StringBuilder poiNameStringBuilder = new StringBuilder();
                StringBuilder remarkStringBuilder = new StringBuilder();
                StringBuilder keyAndValueStringBuilder = new StringBuilder();
                // Puts province, city and district in front of the street address. Empty parts add
                // nothing, so an order with only BUYER_FULL_ADDRESS keeps that text unchanged.
                buyerFullAddress = province + city + district + buyerFullAddress;
                #region 备注
                // A non-empty IS_FAVORITE value becomes one labelled line, taken as one line
                // whatever its length. An empty value adds no line.
                if (!String.IsNullOrEmpty(isFavorite))
                {
                    isFavorite = "收藏门店:" + isFavorite;
                    remarkStringBuilder.Append("  " + isFavorite + "\r\n");
                }
                // An empty remark still prints its label. The label already ends in a line break
                // and the append adds another, so a blank line follows.
                if (String.IsNullOrEmpty(orderBuyerRemark))
                {
                    orderBuyerRemark = "备注:\r\n";
                    remarkStringBuilder.Append("  " + orderBuyerRemark + "\r\n");
                }
                else
                {
                    orderBuyerRemark = "备注:" + orderBuyerRemark;
                    // Removes every CR and LF before chunking, so the count covers only the text
                    // that prints and a chunk cannot end early on an embedded line break.
                    orderBuyerRemark = Regex.Replace(orderBuyerRemark, "[\r\n]", "");
                    // Ceiling division into 15-character lines, with the label counted as part of
                    // the text. Example: a labelled remark of 32 characters gives 32/15 = 2 with
                    // remainder 2, so 3 lines of 15, 15 and 2 characters.
                    int accountRemark = orderBuyerRemark.Length / 15;
                    if (orderBuyerRemark.Length % 15 > 0)
                    {
                        accountRemark++;
                    }
                    for (int i = 0; i < accountRemark; i++)
                    {
                        // Chunk i is characters i*15 up to i*15+14. Take returns fewer than 15 on
                        // the last chunk instead of throwing, and each chunk gets a two-space
                        // indent and its own line break.
                        remarkStringBuilder.Append("  " + new string(orderBuyerRemark.Skip(i * 15).Take(15).ToArray()) + "\r\n");
                    }
                }
                // The invoice title uses the same strip-and-chunk scheme with 10-character lines
                // and adds nothing when it is empty. Example: the 3-character label plus a
                // 20-character title is 23 characters, which gives lines of 10, 10 and 3.
                if (String.IsNullOrEmpty(orderInvoiceTitle))
                {
                }
                else
                {
                    orderInvoiceTitle = "发票:" + orderInvoiceTitle;
                    orderInvoiceTitle = Regex.Replace(orderInvoiceTitle, "[\r\n]", "");
                    int accountRemark = orderInvoiceTitle.Length / 10;
                    if (orderInvoiceTitle.Length % 10 > 0)
                    {
                        accountRemark++;
                    }
                    for (int i = 0; i < accountRemark; i++)
                    {
                        remarkStringBuilder.Append("  " + new string(orderInvoiceTitle.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                if (String.IsNullOrEmpty(orderInvoiceContent))
                {
                }
                else
                {
                    // The tax-id line is built like the invoice title, with the same 10-character
                    // chunks, and is skipped when empty.
                    orderInvoiceContent = "税号:" + orderInvoiceContent;
                    orderInvoiceContent = Regex.Replace(orderInvoiceContent, "[\r\n]", "");
                    int accountRemark = orderInvoiceContent.Length / 10;
                    if (orderInvoiceContent.Length % 10 > 0)
                    {
                        accountRemark++;
                    }
                    for (int i = 0; i < accountRemark; i++)
                    {
                        remarkStringBuilder.Append("  " + new string(orderInvoiceContent.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                #endregion
                // Delivery copy. It runs when the mode text contains either the delivery-only
                // phrase or the normal two-copy phrase, so in normal mode it prints before the
                // customer copy.
                if (printSmallTicket.Contains("只打印配送联") || printSmallTicket.Contains("正常打印外卖单"))
                {
                    #region 打印配送联
                    // For either of the two labels tested here, the heading names the aging type
                    // and is left out completely when that type is empty. Every other platform
                    // gets the plain heading.
                    if (platform == "koubei" || platform == "口碑")
                    {
                        if (!string.IsNullOrEmpty(orderAgingType)) PrintTextByPaperWidth("  给配送" + orderAgingType + "\r\n", 30,60);
                    }
                    else PrintTextByPaperWidth("  给配送\r\n", 30,60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24,60);
                    // The order banner is chosen in this order. First, the second of the two
                    // labels tested above wins. Otherwise a non-empty aging type picks dine-in
                    // plus table number (ZITI), pickup (WAIDAI) or a plain starred banner. With no
                    // aging type, IS_PHF "1" adds an extra tag, and anything else prints a short
                    // banner without asterisks.
                    if (platform == "口碑")
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platform + "点餐**\r\n", 30,60);
                    }
                    else if (orderAgingType != null && orderAgingType != "")
                    {
                        // Aging types other than ZITI and WAIDAI still get asterisks but no mode
                        // word. Only the dine-in case adds the TABLE_NAME line, which can print
                        // empty.
                        if (orderAgingType == "ZITI")
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "堂食**\r\n", 30,60);
                            PrintTextByPaperWidth("  台号:" + tableName + "\r\n", 30,60);
                        }
                        else if (orderAgingType == "WAIDAI")
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "自提**\r\n", 30,60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "**\r\n", 30,60);
                        }
                    }
                    else
                    {
                        if (isPhf == "1")
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "外卖**拼好饭\r\n", 30,60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  #" + orderIndex + platform + "\r\n", 30,60);
                        }
                    }
                    // The length test runs before CR/LF are removed, so line breaks count toward
                    // the 10. Long names become 10-character chunks, each with its own indent and
                    // break. Example: a 23-character name prints as 10, 10 and 3.
                    if (poiName.Length > 10)
                    {
                        poiName = Regex.Replace(poiName, "[\r\n]", "");
                        int accountRemark = poiName.Length / 10;
                        if (poiName.Length % 10 > 0)
                        {
                            accountRemark++;
                        }
                        for (int i = 0; i < accountRemark; i++)
                        {
                            poiNameStringBuilder.Append("  " + new string(poiName.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                        }
                        // The leading "  *" sits in front of the first chunk's own indent, and no
                        // closing asterisk is added. Names of 10 or fewer characters keep the
                        // single-line *name* form.
                        PrintTextByPaperWidth("  *" + poiNameStringBuilder.ToString() + "\r\n", 32,60);
                    }
                    else
                    {
                        PrintTextByPaperWidth("  *" + poiName + "*\r\n", 32,60);
                    }
                    #endregion
                    #region 期望时间
                    // An empty ORDER_PRE_DELIVERY_TIME prints the "deliver immediately" line.
                    // Otherwise the raw time string is printed between two label lines.
                    if (String.IsNullOrEmpty(orderPreDeliveryTime))
                    {
                        PrintTextByPaperWidth("  期望立即送达！\r\n", 30,60);
                    }
                    else
                    {
                        PrintTextByPaperWidth("  期望于\r\n", 30,60);
                        PrintTextByPaperWidth("    " + orderPreDeliveryTime + "\r\n", 28,60);
                        PrintTextByPaperWidth("                 送达\r\n", 30,60);
                    }
                    #endregion
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24,60);
                    PrintTextByPaperWidth("  下单时间:" + orderStartTime + "\r\n", 24,60);
                    // The print time comes from the local clock at this call, in 24-hour format.
                    // It is not taken from the order header.
                    PrintTextByPaperWidth("  打印时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24,60);
                    PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24,60);
                    // The order number line is the header PLAT_ORDER_ID, and only the delivery
                    // copy prints it.
                    PrintTextByPaperWidth("  订单号:" + platOrderId + "\r\n", 24,60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24,60);
                    #region 备注
                    // The remark, invoice and tax-id lines composed earlier are sent here as one
                    // block. They stay empty of invoice lines when those fields were empty.
                    PrintTextByPaperWidth(remarkStringBuilder.ToString(), 30,60);
                    #endregion
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24,60);
                    #region 姓名手机号
                    StringBuilder buyerInfoStringBuilder = new StringBuilder();
                    // Address wrapping: after CR/LF are stripped, full 15-character slices are
                    // written while more than 15 remain, and then the rest. Example: 37 characters
                    // give 15, 15 and 7. Exactly 30 give 15 and 15, because the loop stops at
                    // length 15.
                    buyerFullAddress = Regex.Replace(buyerFullAddress, "[\n\r]", "");
                    if (buyerFullAddress.Length > 15)
                    {
                        // The loop reassigns buyerFullAddress, so afterwards it holds only the
                        // last slice and no longer the full address.
                        for (; buyerFullAddress.Length > 15; buyerFullAddress = buyerFullAddress.Substring(15))
                        {
                            buyerInfoStringBuilder.Append("  " + buyerFullAddress.Substring(0, 15) + "\r\n");
                        }
                    }
                    if (buyerFullAddress.Length > 0)
                    {
                        buyerInfoStringBuilder.Append("  " + buyerFullAddress + "\r\n");
                    }
                    // Mobile, telephone and name each get their own line even when empty, and
                    // print as indented blank lines in that case.
                    buyerInfoStringBuilder.Append("  " + buyerMobile + "\r\n");
                    buyerInfoStringBuilder.Append("  " + buyerTelephone + "\r\n");
                    buyerInfoStringBuilder.Append("  " + buyerFullName + "\r\n");
                    PrintTextByPaperWidth(buyerInfoStringBuilder.ToString(), 30,60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24,60);
                    #endregion
                    #region 商品
                    StringBuilder itemStringBulider = new StringBuilder();
                    itemStringBulider.Append("  --------------------------------\r\n");
                    itemStringBulider.Append("      品名    数量/重量      金额  \r\n");
                    itemStringBulider.Append("  --------------------------------\r\n");
                    PrintTextByPaperWidth(itemStringBulider.ToString(), 24,60);
                    // Layout of each item row: the name plus food property, wrapped at 15
                    // characters, with the unit after the last name slice. Next come an 11-space
                    // indent, the quantity right-aligned with a '*' in a 7-column field, three
                    // spaces, and the line total right-aligned in 8 columns.
                    foreach (Dictionary<String, Object> item in orderItemList)
                    {
                        // The row must contain SKU_NAME, FOOD_PROPERTY, UNIT, QUANTITY, PRICE and
                        // ITEM_TYPE. SKU_NAME must be non-null. FOOD_PROPERTY and UNIT may be
                        // null, and then add nothing.
                        String skuName = item["SKU_NAME"].ToString() + (item["FOOD_PROPERTY"] == null ? "" : item["FOOD_PROPERTY"].ToString());
                        String unit = item["UNIT"] == null ? "" : item["UNIT"].ToString();
                        if (skuName.Length > 15)
                        {
                            for (; skuName.Length > 15; skuName = skuName.Substring(15))
                            {
                                keyAndValueStringBuilder.Append("  " + skuName.Substring(0, 15) + "\r\n");
                            }
                        }
                        // skuName is empty only when both name and property are empty. In that
                        // case no name line or indent is written, and the quantity follows the
                        // previous line break directly.
                        if (skuName.Length > 0)
                        {
                            keyAndValueStringBuilder.Append("  " + skuName + "  " + unit + "\r\n");
                            keyAndValueStringBuilder.Append("           ");
                        }
                        String QuantityNumber = StringUtil.toString(item["QUANTITY"]);
                        // Pads with 6 minus the length in spaces before the '*', so short
                        // quantities end in the same column. Example: "2" gives five spaces and
                        // then "*2". Quantities of 6 or more characters get no padding and push
                        // the total to the right.
                        if (QuantityNumber.Length < 6)
                        {
                            for (int i = 0; i < 6 - QuantityNumber.Length; i++)
                            {
                                keyAndValueStringBuilder.Append(" ");
                            }
                            keyAndValueStringBuilder.Append("*").Append(QuantityNumber);
                        }
                        else
                        {
                            keyAndValueStringBuilder.Append("*").Append(QuantityNumber);
                        }
                        keyAndValueStringBuilder.Append("   ");
                        // The line total is PRICE times QUANTITY as doubles, with two decimals.
                        // Example: PRICE 12.5 and QUANTITY 2 give "25.00", which gets 3 spaces of
                        // padding to fill 8 columns.
                        String price = (Convert.ToDouble(item["PRICE"]) * Convert.ToDouble(item["QUANTITY"])).ToString("F2");
                        if (price.Length < 8)
                        {
                            for (int i = 0; i < 8 - price.Length; i++)
                            {
                                keyAndValueStringBuilder.Append(" ");
                            }
                            keyAndValueStringBuilder.Append(price);
                        }
                        else
                        {
                            keyAndValueStringBuilder.Append(price);
                        }
                        keyAndValueStringBuilder.Append(" \r\n");
                        // ITEM_TYPE "1" marks an item whose DETAILS text is a JSON array of
                        // sub-items. Each sub-item is printed below its parent in the same layout,
                        // but with a 4-space name indent and a 15-space quantity indent.
                        if (item["ITEM_TYPE"].ToString() == "1")
                        {
                            List<JObject> skuDetails = JsonConvert.DeserializeObject<List<JObject>>(item["DETAILS"].ToString());
                            foreach (JObject ordersku in skuDetails)
                            {
                                // For a missing property the JObject indexer returns null, so
                                // foodProperty and unit fall back to empty. skuName has no such
                                // fallback, and a missing one throws on ToString.
                                String subSkuName = ordersku["skuName"].ToString() + (ordersku["foodProperty"] == null ? "" : ordersku["foodProperty"].ToString());
                                String subUnit = ordersku["unit"] == null ? "" : ordersku["unit"].ToString();
                                if (subSkuName.Length > 15)
                                {
                                    for (; subSkuName.Length > 15; subSkuName = subSkuName.Substring(15))
                                    {
                                        keyAndValueStringBuilder.Append("    " + subSkuName.Substring(0, 15) + "\r\n");
                                    }
                                }
                                if (subSkuName.Length > 0)
                                {
                                    keyAndValueStringBuilder.Append("    " + subSkuName + "  " + subUnit + "\r\n");
                                    keyAndValueStringBuilder.Append("               ");
                                }
                                String subQuantityNumber = StringUtil.toString(ordersku["quantity"]);
                                if (subQuantityNumber.Length < 6)
                                {
                                    for (int i = 0; i < 6 - subQuantityNumber.Length; i++)
                                    {
                                        keyAndValueStringBuilder.Append(" ");
                                    }
                                    keyAndValueStringBuilder.Append("*").Append(subQuantityNumber);
                                }
                                else
                                {
                                    keyAndValueStringBuilder.Append("*").Append(subQuantityNumber);
                                }
                                keyAndValueStringBuilder.Append("   ");
                                // A sub-item's total is its own price times its own quantity. The
                                // parent total and the sub-item totals are printed separately and
                                // are not added together here.
                                String subPrice = (Convert.ToDouble(ordersku["price"]) * Convert.ToDouble(ordersku["quantity"])).ToString("F2");
                                if (subPrice.Length < 8)
                                {
                                    for (int i = 0; i < 8 - subPrice.Length; i++)
                                    {
                                        keyAndValueStringBuilder.Append(" ");
                                    }
                                    keyAndValueStringBuilder.Append(subPrice);
                                }
                                else
                                {
                                    keyAndValueStringBuilder.Append(subPrice);
                                }
                                keyAndValueStringBuilder.Append(" \r\n");
                            }
                        }
                    }
                    // Every item and sub-item row for this copy is sent in a single call after the
                    // loop.
                    PrintTextByPaperWidth(keyAndValueStringBuilder.ToString(), 18,60);
                    #endregion
                    #region 价格部分
                    StringBuilder priceStringBuilder = new StringBuilder();
                    priceStringBuilder.Append("  ---------------其它-------------\r\n");
                    priceStringBuilder.Append("  \r\n");
                    // The freight fee prints only when the value is non-empty and is not the exact
                    // string "0". Equals compares against the object, so a numeric zero or "0.00"
                    // passes this test. The key must exist, because the indexer is used.
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) &&
                        !"0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]))
                    {
                        priceStringBuilder.Append("  配送费                " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) &&
                        !"0".Equals(orderHeaderAndUser["PACKAGING_MONEY"]))
                    {
                        priceStringBuilder.Append("  包装费                " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }
                    // Each discount prints its bracketed code and then its amount. Codes of up to
                    // 15 characters stay on one line, and codes of 16 to 40 are split after the
                    // first 10 characters. Longer codes are kept whole.
                    if (UtilValidate.isNotEmpty(orderDiscountList))
                    {
                        foreach (Dictionary<String, Object> orderDiscount in orderDiscountList)
                        {
                            String discountCode = orderDiscount["DISCOUNT_CODE"].ToString();
                            String discountPrice = orderDiscount["DISCOUNT_PRICE"].ToString();
                            // Only the 31-to-40 branch and the over-40 branch end the code with a
                            // line break. For shorter codes the padded amount follows on the same
                            // line as the closing bracket.
                            if (discountCode.Length <= 15)
                            {
                                priceStringBuilder.Append("[" + StringUtil.toString(discountCode) + "]");
                            }
                            else if (discountCode.Length > 15 && discountCode.Length <= 30)
                            {
                                // Example for this branch: a 22-character code prints "[" and its
                                // first 10 characters, then a new line with a two-space indent and
                                // the remaining 12 characters plus "]".
                                string nameCode = discountCode;
                                string accountCode = nameCode.Substring(0, 10);
                                string codeRemark = discountCode.Substring(10, discountCode.ToString().Length - 10);
                                priceStringBuilder.Append("[" + StringUtil.toString(accountCode) + "\r\n");
                                priceStringBuilder.Append("  " + StringUtil.toString(codeRemark) + "]");
                            }
                            else if (discountCode.Length > 30 && discountCode.Length <= 40)
                            {
                                string nameCode = discountCode;
                                string accountCode = nameCode.Substring(0, 10);
                                string codeRemark = discountCode.Substring(10, discountCode.ToString().Length - 10);
                                priceStringBuilder.Append("[" + StringUtil.toString(accountCode) + "\r\n");
                                priceStringBuilder.Append("  " + StringUtil.toString(codeRemark) + "]\r\n");
                            }
                            else
                            {
                                priceStringBuilder.Append("[" + StringUtil.toString(discountCode) + "]\r\n");
                            }
                            // PadLeft(5) right-aligns amounts shorter than five characters and
                            // leaves longer ones as they are. Example: "3" becomes four spaces
                            // followed by "3".
                            priceStringBuilder.Append(StringUtil.toString(discountPrice).PadLeft(5, ' ') + "\r\n");
                        }
                    }
                    // totalActivityAmount is printed as passed in, with no number formatting.
                    priceStringBuilder.Append("  优惠合计:               " + totalActivityAmount + "\r\n");
                    priceStringBuilder.Append("  ********************************\r\n");
                    PrintTextByPaperWidth(priceStringBuilder.ToString(), 24,60);
                    StringBuilder priceTotalStringBuilder = new StringBuilder();
                    // sumMoney must parse as a number and is shown with two decimals. The prefix
                    // is 15 characters, so the total reaches 20 only with five characters of
                    // number. Example: 8 gives "8.00", length 19, so one space is added; 25 gives
                    // "25.00", so none.
                    string sumpriceStr = "          商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                    if (sumpriceStr.Length < 20)
                    {
                        for (int i = 0; i < 20 - sumpriceStr.Length; i++)
                        {
                            priceTotalStringBuilder.Append(" ");
                        }
                    }
                    // Ten more spaces always go before the price text, after any padding from the
                    // loop above.
                    priceTotalStringBuilder.Append("          ");
                    priceTotalStringBuilder.Append(sumpriceStr + "\r\n");
                    PrintTextByPaperWidth(priceTotalStringBuilder.ToString(), 30,60);
                    priceTotalStringBuilder = new StringBuilder("");
                    priceTotalStringBuilder.Append("    ");
                    StringBuilder paytypeBuilder = new StringBuilder("(" + payType + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));
                    if (paytypeBuilder.Length < 14)
                    {
                        for (int i = 0; i < 14 - sumpriceStr.Length; i++)
                        {
                            priceTotalStringBuilder.Append(" ");
                        }
                    }
                    // The payable amount is the header ORDER_BUYER_PAYABLE_MONEY, printed as given
                    // and followed by the yuan sign. That key must exist.
                    priceTotalStringBuilder.Append("(" + payType + ")");
                    priceTotalStringBuilder.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元\r\n");
                    PrintTextByPaperWidth(priceTotalStringBuilder.ToString(), 30,60);
                    #endregion
                    // A single blank line closes the delivery copy. In normal mode it separates
                    // that copy from the customer copy.
                    StringBuilder orderStringBuilder = new StringBuilder();
                    orderStringBuilder.Append(" \r\n");
                    PrintTextByPaperWidth(orderStringBuilder.ToString(), 30,60);
                }
                #endregion
                #region  客户联
                // Customer copy: it runs for the customer-only phrase or the normal phrase. It
                // repeats the banner, the times and the item and price blocks. It has no
                // expected-time, order-number, remark, address or contact sections.
                if (printSmallTicket.Contains("只打印客户联") || printSmallTicket.Contains("正常打印外卖单"))
                {
                    buyerFullAddress = province + city + district + buyerFullAddress;
                    PrintTextByPaperWidth("  给客户\r\n", 30,60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24,60);
                    if (platform == "口碑")
                    {
                        PrintTextByPaperWidth("  **  #" + orderIndex + platform + "点餐**\r\n", 30,60);
                    }
                    else if (orderAgingType != null && orderAgingType != "")
                    {
                        if (orderAgingType == "ZITI")
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "堂食**\r\n", 30,60);
                            PrintTextByPaperWidth("  台号:" + tableName + "\r\n", 30,60);
                        }
                        else if (orderAgingType == "WAIDAI")
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "自提**\r\n", 30,60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "**\r\n", 30,60);
                        }
                    }
                    else
                    {
                        if (isPhf == "1")
                        {
                            PrintTextByPaperWidth("  **  #" + orderIndex + platform + "外卖**拼好饭\r\n", 30,60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  #" + orderIndex + platform + "\r\n", 30,60);
                        }

                    }
                    // poiName here is the CR/LF-stripped value if the delivery copy ran with a
                    // name over 10 characters. It is printed on one line here, without chunking.
                    PrintTextByPaperWidth("  *" + poiName + "*\r\n", 32,60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24,60);
                    PrintTextByPaperWidth("  下单时间:" + orderStartTime + "\r\n", 24,60);
                    PrintTextByPaperWidth("  打印时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24,60);
                    PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24,60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24,60);
                    #region 商品
                    StringBuilder itemStringBulider = new StringBuilder();
                    itemStringBulider.Append(" \r\n");
                    itemStringBulider.Append("  --------------------------------\r\n");
                    itemStringBulider.Append("      品名    数量/重量      金额  \r\n");
                    itemStringBulider.Append("  --------------------------------\r\n");
                    PrintTextByPaperWidth(itemStringBulider.ToString(), 24,60);
                    // This copy uses its own builder, so the delivery copy's rows in
                    // keyAndValueStringBuilder are not printed a second time.
                    StringBuilder orderInfo = new StringBuilder();
                    foreach (Dictionary<String, Object> item in orderItemList)
                    {
                        String skuName = item["SKU_NAME"].ToString() + (item["FOOD_PROPERTY"] == null ? "" : item["FOOD_PROPERTY"].ToString());
                        String unit = item["UNIT"] == null ? "" : item["UNIT"].ToString();
                        if (skuName.Length > 15)
                        {
                            for (; skuName.Length > 15; skuName = skuName.Substring(15))
                            {
                                orderInfo.Append("  " + skuName.Substring(0, 15) + "\r\n");
                            }
                        }
                        if (skuName.Length > 0)
                        {
                            orderInfo.Append("  " + skuName + "  " + unit + "\r\n");
                            orderInfo.Append("           ");
                        }
                        String QuantityNumber = StringUtil.toString(item["QUANTITY"]);
                        if (QuantityNumber.Length < 6)
                        {
                            for (int i = 0; i < 6 - QuantityNumber.Length; i++)
                            {
                                orderInfo.Append(" ");
                            }
                            orderInfo.Append("*").Append(QuantityNumber);
                        }
                        else
                        {
                            orderInfo.Append("*").Append(QuantityNumber);
                        }
                        orderInfo.Append("   ");
                        String price = (Convert.ToDouble(item["PRICE"]) * Convert.ToDouble(item["QUANTITY"])).ToString("F2");
                        if (price.Length < 8)
                        {
                            for (int i = 0; i < 8 - price.Length; i++)
                            {
                                orderInfo.Append(" ");
                            }
                            orderInfo.Append(price);
                        }
                        else
                        {
                            orderInfo.Append(price);
                        }
                        orderInfo.Append(" \r\n");
                        // The same JSON sub-item expansion as in the delivery copy. A bad DETAILS
                        // value here also ends the whole method in the catch.
                        if (item["ITEM_TYPE"].ToString() == "1")
                        {
                            List<JObject> skuDetails = JsonConvert.DeserializeObject<List<JObject>>(item["DETAILS"].ToString());
                            foreach (JObject ordersku in skuDetails)
                            {
                                String subSkuName = ordersku["skuName"].ToString() + (ordersku["foodProperty"] == null ? "" : ordersku["foodProperty"].ToString());
                                String subUnit = ordersku["unit"] == null ? "" : ordersku["unit"].ToString();
                                if (subSkuName.Length > 15)
                                {
                                    for (; subSkuName.Length > 15; subSkuName = subSkuName.Substring(15))
                                    {
                                        orderInfo.Append("    " + subSkuName.Substring(0, 15) + "\r\n");
                                    }
                                }
                                if (subSkuName.Length > 0)
                                {
                                    orderInfo.Append("    " + subSkuName + "  " + subUnit + "\r\n");
                                    orderInfo.Append("               ");
                                }
                                String subQuantityNumber = StringUtil.toString(ordersku["quantity"]);
                                if (subQuantityNumber.Length < 6)
                                {
                                    for (int i = 0; i < 6 - subQuantityNumber.Length; i++)
                                    {
                                        orderInfo.Append(" ");
                                    }
                                    orderInfo.Append("*").Append(subQuantityNumber);
                                }
                                else
                                {
                                    orderInfo.Append("*").Append(subQuantityNumber);
                                }
                                orderInfo.Append("   ");
                                String subPrice = (Convert.ToDouble(ordersku["price"]) * Convert.ToDouble(ordersku["quantity"])).ToString("F2");
                                if (subPrice.Length < 8)
                                {
                                    for (int i = 0; i < 8 - subPrice.Length; i++)
                                    {
                                        orderInfo.Append(" ");
                                    }
                                    orderInfo.Append(subPrice);
                                }
                                else
                                {
                                    orderInfo.Append(subPrice);
                                }
                                orderInfo.Append(" \r\n");
                            }
                        }
                    }
                    // All customer-copy item rows are sent in one call, after the header block.
                    PrintTextByPaperWidth(orderInfo.ToString(), 18,60);
                    #endregion
                    #region 价格部分
                    StringBuilder priceStringBuilder = new StringBuilder();
                    priceStringBuilder.Append("  ---------------其它-------------\r\n");
                    priceStringBuilder.Append("  \r\n");
                    // The fee lines follow the same rule as the delivery copy: they are skipped
                    // only for an empty value or the exact string "0".
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) &&
                        !"0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]))
                    {
                        priceStringBuilder.Append("  配送费                " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) &&
                        !"0".Equals(orderHeaderAndUser["PACKAGING_MONEY"]))
                    {
                        priceStringBuilder.Append("  包装费                " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }
                    if (UtilValidate.isNotEmpty(orderDiscountList))
                    {
                        foreach (Dictionary<String, Object> orderDiscount in orderDiscountList)
                        {
                            String discountCode = orderDiscount["DISCOUNT_CODE"].ToString();
                            // Concatenation turns a null amount into two spaces, and it adds two
                            // trailing spaces to every amount. The delivery copy does neither.
                            String discountPrice = orderDiscount["DISCOUNT_PRICE"] + "  ";
                            if (discountCode.Length <= 15)
                            {
                                priceStringBuilder.Append("[" + StringUtil.toString(discountCode) + "]");
                            }
                            else if (discountCode.Length > 15 && discountCode.Length <= 30)
                            {
                                string nameCode = discountCode;
                                string accountCode = nameCode.Substring(0, 10);
                                string codeRemark = discountCode.Substring(10, discountCode.ToString().Length - 10);
                                priceStringBuilder.Append("[" + StringUtil.toString(accountCode) + "\r\n");
                                priceStringBuilder.Append("  " + StringUtil.toString(codeRemark) + "]");
                            }
                            else if (discountCode.Length > 30 && discountCode.Length <= 40)
                            {
                                string nameCode = discountCode;
                                string accountCode = nameCode.Substring(0, 10);
                                string codeRemark = discountCode.Substring(10, discountCode.ToString().Length - 10);
                                priceStringBuilder.Append("[" + StringUtil.toString(accountCode) + "\r\n");
                                priceStringBuilder.Append("  " + StringUtil.toString(codeRemark) + "]\r\n");
                            }
                            else
                            {
                                priceStringBuilder.Append("[" + StringUtil.toString(discountCode) + "]\r\n");
                            }
                            // Because of those trailing spaces, amounts of up to three characters
                            // fill the five-column pad. Example: "3" becomes "3" plus two spaces,
                            // which is padded to two spaces, "3" and two spaces.
                            priceStringBuilder.Append(StringUtil.toString(discountPrice).PadLeft(5, ' ') + "\r\n");
                        }
                    }
                    priceStringBuilder.Append("  优惠合计:               " + totalActivityAmount + "\r\n");
                    priceStringBuilder.Append("  ********************************\r\n");
                    PrintTextByPaperWidth(priceStringBuilder.ToString(), 24,60);
                    StringBuilder priceTotalStringBuilder = new StringBuilder();
                    // This is the same goods-total line as in the delivery copy, built again from
                    // sumMoney.
                    string sumpriceStr = "          商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                    if (sumpriceStr.Length < 20)
                    {
                        for (int i = 0; i < 20 - sumpriceStr.Length; i++)
                        {
                            priceTotalStringBuilder.Append(" ");
                        }
                    }
                    priceTotalStringBuilder.Append("          ");
                    priceTotalStringBuilder.Append(sumpriceStr + "\r\n");
                    PrintTextByPaperWidth(priceTotalStringBuilder.ToString(), 30,60);
                    priceTotalStringBuilder = new StringBuilder("");
                    priceTotalStringBuilder.Append("    ");
                    StringBuilder paytypeBuilder = new StringBuilder("(" + payType + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));
                    if (paytypeBuilder.Length < 14)
                    {
                        for (int i = 0; i < 14 - sumpriceStr.Length; i++)
                        {
                            priceTotalStringBuilder.Append(" ");
                        }
                    }
                    priceTotalStringBuilder.Append("(" + payType + ")");
                    priceTotalStringBuilder.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元\r\n");
                    PrintTextByPaperWidth(priceTotalStringBuilder.ToString(), 30,60);
                    #endregion
                }
                #endregion
                #region 外卖码、数据注入
                // tailSB collects the trailing text. In the barcode path it is sent once early,
                // holding one blank line, and then keeps growing, so that blank line is sent again
                // in the final call.
                StringBuilder tailSB = new StringBuilder();
                // The barcode section needs barCode to be exactly the "print" word. Both stored
                // version strings must be non-empty, equal to each other and in the fixed list
                // below. In every other case only the three blank tail lines are sent.
                if (barCode == "打印")
                {
                    if (!string.IsNullOrEmpty(PosCommons.Model.UserModel.AttrationItem.cDllVersion) && !string.IsNullOrEmpty(PosCommons.Model.UserModel.AttrationItem.posDllVersion))
                    {
                        if (PosCommons.Model.UserModel.AttrationItem.cDllVersion == PosCommons.Model.UserModel.AttrationItem.posDllVersion
                            && (PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.42" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.42_REL" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "2.0.1.1" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "2.0.1.1_REL"|| PosCommons.Model.UserModel.AttrationItem.posDllVersion == "3, 0, 0, 22" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "3, 0, 0, 22_REL"|| PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.0.2" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.0.2_REL" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "10.20.6.9" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "10.20.6.9_REL" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.41" || PosCommons.Model.UserModel.AttrationItem.posDllVersion == "1.0.1.41_REL"))
                        {
                            tailSB.Append(" \r\n");
                            PrintTextByPaperWidth(tailSB.ToString(), 24,60);
                            // The barcode call comes between the early blank line and the order-id
                            // text, and gets the PLAT_ORDER_ID value read at the start.
                            doNotPrintTakeBarCode("zy\\TAKE", platOrderId);
                            tailSB.Append(" \r\n");
                            // The order id is read from the dictionary again, without the null
                            // guard used at the start, so here the key must exist and hold a
                            // non-null value.
                            tailSB.Append("  " + orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
                            logger.Debug("printTakeOutBuyerTicketAboutS373打印版本号：" + PosCommons.Model.UserModel.AttrationItem.cDllVersion + "," + PosCommons.Model.UserModel.AttrationItem.posDllVersion);
                        }
                    }
                }
                // The three blank lines are appended in every case, whether or not the barcode
                // path ran.
                tailSB.Append(" \r\n");
                tailSB.Append(" \r\n");
                tailSB.Append(" \r\n");
                // Only the result of this last text call is kept. Tailstatus is the status tested
                // in the wait loop, and the return values of every earlier PrintTextByPaperWidth
                // call are discarded.
                int Tailstatus = PrintTextByPaperWidth(tailSB.ToString(), 40,60);
                logger.Debug("英泰打印及状态：" + Tailstatus.ToString());
                #endregion
                // Waits up to 60 one-second rounds for the shared isPrint flag to clear. isPrint
                // is static, since this static method assigns it, so another ticket being printed
                // holds it. The first free round takes the flag, then either starts the print or
                // gives up, and leaves by return.
                for (int i = 0; i < 60; i++)
                {
                    if (isPrint == false)
                    {
                        isPrint = true;
                        // printWaiMai is reached only when this tail status and BeginPrint(0) both
                        // return 240.
                        if (Tailstatus == 240)
                        {
                            int begainStaus = BeginPrint(0);
                            if (begainStaus == 240)
                            {
                                // The flag is cleared before BeginPrint(8) and printWaiMai run, so
                                // a waiting call can take it on its next check while those are
                                // still running.
                                isPrint = false;
                                BeginPrint(8);
                                // Maps the display platform name to a lowercase code by substring
                                // match, in this order, and the first match wins. A platform that
                                // matches none of the tests is passed on unchanged.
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
                                printWaiMai(platOrderId, platform);
                                return;
                            }
                            else
                            {
                                // When BeginPrint(0) fails, only the tail status is logged.
                                // Control then falls through to clear the flag and return without
                                // calling printWaiMai.
                                logger.Error("printTakeOutBuyerTicketAboutS373()打印机状态：" + Tailstatus.ToString());
                            }
                        }
                        else
                        {
                            // A tail status other than 240 clears the flag, shows a dialog asking
                            // the user to check the printer driver and log in again, logs the
                            // status and returns.
                            isPrint = false;
                            NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                            logger.Error("PrintTicket printTakeOutBuyerTicketAboutS373 设置状态为:" + Tailstatus.ToString());
                            return;
                        }
                        // Reached only after a failed BeginPrint(0). The flag taken in this round
                        // is released before leaving.
                        isPrint = false;
                        return;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // Reached only after all 60 busy rounds; the flag is left to the call that holds
                // it.
                printerBusy("printTakeOutBuyerTicketAboutS373", platOrderId);
            }
            catch (Exception er)
            {
                // Resets the shared flag, so a failure after this call took it does not leave
                // later calls waiting through all 60 rounds.
                isPrint = false;
                logger.Error("PrintTicket printTakeOutBuyerTicketAboutS373 catch:" + er.ToString());
            }

        }
    }   
}
