/*
 * Formats a takeout order from its header, item and discount dictionaries and sends it to the
 * receipt printer as up to two copies, a delivery copy and a customer copy, chosen by the text of
 * printSmallTicket. Each block is sent through PrintTextByPaperWidth as soon as it is built, with
 * columns padded by hand and long text wrapped every 10 characters. After the copies, an optional
 * barcode block and trailing blank lines are sent. The shared isPrint flag then gates the
 * BeginPrint step: the method waits up to 60 one-second passes for the flag to be clear, claims
 * it, and on success hands the order id and a platform code to printWaiMai. Any exception clears
 * isPrint and is logged.
 */
using Newtonsoft.Json.Linq;
using PosCommons.CommonMethod;
using PosCommons.Model;
using PosCommons.Model.UserModel;
using PosCommons.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PosCommons.Print
{
    /**
     * 小票打印
     * */
    public partial class PrintTicket
    {
        //新的外卖打印方法带DB参数
        public static void printNewTldTakeOutDbTicket(Dictionary<string, object> orderHeaderAndUser, List<Dictionary<string, object>> orderItemList, List<Dictionary<string, object>> orderDiscountList, String sumMoney, String totalActivityAmount, String subtractMoney, String receivedMoney, String manualTakeOrdersStatus, String printSmallTicket, String barCode)
        {
            try
            {
                // Only an exact match returns here, and it skips everything, including the barcode
                // and BeginPrint steps. The copy selections further down test printSmallTicket
                // with Contains instead.
                if (printSmallTicket == "不打印外卖单")
                {//不打印外卖单
                    return;
                }
                // Every header field in this group uses the same pattern: a missing key and a null
                // value both become an empty string, so these reads never throw. Fields read later
                // by direct indexing (freight, packaging, payable money and PLAT_ORDER_ID in the
                // barcode block) lack this protection and must be present as keys.
                string takeoutPlatform = orderHeaderAndUser.ContainsKey("PLATFORM") ? (orderHeaderAndUser["PLATFORM"] == null ? "" : orderHeaderAndUser["PLATFORM"].ToString()) : ""; //外卖平台
                string poiName = orderHeaderAndUser.ContainsKey("POI_NAME") ? (orderHeaderAndUser["POI_NAME"] == null ? "" : orderHeaderAndUser["POI_NAME"].ToString()) : ""; //门店名称
                string orderIndex = orderHeaderAndUser.ContainsKey("ORDER_INDEX") ? (orderHeaderAndUser["ORDER_INDEX"] == null ? "" : orderHeaderAndUser["ORDER_INDEX"].ToString()) : ""; //外卖单序号
                string expectTime = orderHeaderAndUser.ContainsKey("EXPECT_SEND_TIME") ? (orderHeaderAndUser["EXPECT_SEND_TIME"] == null ? "" : orderHeaderAndUser["EXPECT_SEND_TIME"].ToString()) : ""; //外卖期望送达时间
                string orderTime = orderHeaderAndUser.ContainsKey("ORDER_START_TIME") ? (orderHeaderAndUser["ORDER_START_TIME"] == null ? "" : orderHeaderAndUser["ORDER_START_TIME"].ToString()) : ""; //顾客下单时间      
                string buyerRemark = orderHeaderAndUser.ContainsKey("ORDER_BUYER_REMARK") ? (orderHeaderAndUser["ORDER_BUYER_REMARK"] == null ? "" : orderHeaderAndUser["ORDER_BUYER_REMARK"].ToString()) : "";//顾客留言备注
                string isFavorite = orderHeaderAndUser.ContainsKey("IS_FAVORITE") ? (orderHeaderAndUser["IS_FAVORITE"] == null ? "" : orderHeaderAndUser["IS_FAVORITE"].ToString()) : "";//是否收藏门店
                string userName = orderHeaderAndUser.ContainsKey("BUYER_FULL_NAME") ? (orderHeaderAndUser["BUYER_FULL_NAME"] == null ? "" : orderHeaderAndUser["BUYER_FULL_NAME"].ToString()) : "";//收件人姓名
                string phone = orderHeaderAndUser.ContainsKey("BUYER_MOBILE") ? (orderHeaderAndUser["BUYER_MOBILE"] == null ? "" : orderHeaderAndUser["BUYER_MOBILE"].ToString()) : "";//收件人手机号
                string orderTel = orderHeaderAndUser.ContainsKey("BUYER_TELEPHONE") ? (orderHeaderAndUser["BUYER_TELEPHONE"] == null ? "" : orderHeaderAndUser["BUYER_TELEPHONE"].ToString()) : "";//收件人电话
                string province = orderHeaderAndUser.ContainsKey("PROVINCE") ? (orderHeaderAndUser["PROVINCE"] == null ? "" : orderHeaderAndUser["PROVINCE"].ToString()) : ""; //省
                string city = orderHeaderAndUser.ContainsKey("CITY") ? (orderHeaderAndUser["CITY"] == null ? "" : orderHeaderAndUser["CITY"].ToString()) : ""; //市
                string district = orderHeaderAndUser.ContainsKey("DISTRICT") ? (orderHeaderAndUser["DISTRICT"] == null ? "" : orderHeaderAndUser["DISTRICT"].ToString()) : ""; //区
                string buyerAddress = orderHeaderAndUser.ContainsKey("BUYER_FULL_ADDRESS") ? (orderHeaderAndUser["BUYER_FULL_ADDRESS"] == null ? "" : orderHeaderAndUser["BUYER_FULL_ADDRESS"].ToString()) : ""; //送货地址     
                string payment = orderHeaderAndUser.ContainsKey("ORDER_PAY_TYPE") ? (orderHeaderAndUser["ORDER_PAY_TYPE"] == null ? "" : orderHeaderAndUser["ORDER_PAY_TYPE"].ToString()) : "";//付款方式
                string agingtype = orderHeaderAndUser.ContainsKey("ORDER_AGING_TYPE") ? (orderHeaderAndUser["ORDER_AGING_TYPE"] == null ? "" : orderHeaderAndUser["ORDER_AGING_TYPE"].ToString()) : ""; //外卖头
                string invoice = orderHeaderAndUser.ContainsKey("ORDER_INVOICE_TITLE") ? (orderHeaderAndUser["ORDER_INVOICE_TITLE"] == null ? "" : orderHeaderAndUser["ORDER_INVOICE_TITLE"].ToString()) : ""; //发票抬头信息
                string invoiceContent = orderHeaderAndUser.ContainsKey("ORDER_INVOICE_CONTENT") ? (orderHeaderAndUser["ORDER_INVOICE_CONTENT"] == null ? "" : orderHeaderAndUser["ORDER_INVOICE_CONTENT"].ToString()) : ""; //发票税号
                string tableNo = orderHeaderAndUser.ContainsKey("TABLE_NAME") ? (orderHeaderAndUser["TABLE_NAME"] == null ? "" : orderHeaderAndUser["TABLE_NAME"].ToString()) : ""; //台号
                string isPhoFish = orderHeaderAndUser.ContainsKey("IS_PHF") ? (orderHeaderAndUser["IS_PHF"] == null ? "" : orderHeaderAndUser["IS_PHF"].ToString()) : ""; //拼好饭

                // Only the exact string "1" maps to cash on delivery. Any other value, including
                // an empty or missing ORDER_PAY_TYPE, prints as online payment. The mapped text is
                // reused in the payment line of both copies.
                if (payment.Equals("1"))
                {
                    payment = "货到付款"; //货到付款
                }
                else
                {
                    payment = "在线支付";//在线支付
                }

                // These two fields are read after the payment mapping with the same
                // missing-or-null-to-empty rule. orderId feeds the order-number line, the barcode
                // call and printWaiMai.
                string deliveryTime = orderHeaderAndUser.ContainsKey("ORDER_PRE_DELIVERY_TIME") ? (orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"] == null ? "" : orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"].ToString()) : ""; //要求配送时间
                string orderId = orderHeaderAndUser.ContainsKey("PLAT_ORDER_ID") ? (orderHeaderAndUser["PLAT_ORDER_ID"] == null ? "" : orderHeaderAndUser["PLAT_ORDER_ID"].ToString()) : ""; //平台订单号

                // sbPhone gathers the favorite, remark, invoice and tax-number lines, and is
                // printed only in the delivery copy. sbPoiName holds the wrapped store name and is
                // reused by the customer copy. sbOrderInfo collects the delivery copy's item rows.
                StringBuilder sbPhone = new StringBuilder();
                StringBuilder sbPoiName = new StringBuilder();
                StringBuilder sbOrderInfo = new StringBuilder();

                // Province, city and district are put in front of the full address before it is
                // wrapped for the delivery copy.
                buyerAddress = province + city + district + buyerAddress;

                // The favorite line is added only when IS_FAVORITE has a value, and it then comes
                // first in sbPhone.
                if (!string.IsNullOrEmpty(isFavorite))
                {
                    isFavorite = "收藏门店" + ":" + isFavorite;
                    sbPhone.Append("  " + isFavorite + "\r\n");
                }

                // With no remark, the label string already ends in a line break and the Append
                // adds another, so the label is followed by one blank line.
                if (string.IsNullOrEmpty(buyerRemark))
                {
                    buyerRemark = "备注" + ":" + "\r\n";
                    sbPhone.Append("  " + buyerRemark + "\r\n");
                }
                else
                {
                    buyerRemark = "备注" + ":" + buyerRemark;
                    // Line breaks are stripped so that each 10-character chunk below becomes
                    // exactly one printed line.
                    buyerRemark = System.Text.RegularExpressions.Regex.Replace(buyerRemark, @"[\r\n]", "");
                    // This computes the ceiling of length over 10. Example: a 23-character remark
                    // plus the three-character "备注:" label gives 26 characters. 26 / 10 = 2 with
                    // remainder 6, so 3 lines of 10, 10 and 6 characters are printed, each
                    // indented by two spaces.
                    int remarkHeight = buyerRemark.Length / 10;

                    if (buyerRemark.Length % 10 > 0)
                    {
                        remarkHeight += 1;
                    }

                    for (int i = 0; i < remarkHeight; i++)
                    {
                        sbPhone.Append("  " + new string(buyerRemark.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }

                // An empty invoice title adds nothing. Otherwise the title is labelled and cut
                // into 10-character lines with the same ceiling rule as the remark.
                if (string.IsNullOrEmpty(invoice))
                {

                }
                else
                {
                    invoice = "发票" + ":" + invoice;
                    invoice = System.Text.RegularExpressions.Regex.Replace(invoice, @"[\r\n]", "");
                    int invoiceHeight = invoice.Length / 10;

                    if (invoice.Length % 10 > 0)
                    {
                        invoiceHeight += 1;
                    }

                    for (int i = 0; i < invoiceHeight; i++)
                    {
                        sbPhone.Append("  " + new string(invoice.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }

                // The tax number follows the same rule: it is skipped when empty, otherwise
                // labelled and cut into 10-character lines after the invoice lines.
                if (string.IsNullOrEmpty(invoiceContent))
                {

                }
                else
                {
                    invoiceContent = "税号" + ":" + invoiceContent;
                    invoiceContent = System.Text.RegularExpressions.Regex.Replace(invoiceContent, @"[\r\n]", "");
                    int invoiceContentHeight = invoiceContent.Length / 10;

                    if (invoiceContent.Length % 10 > 0)
                    {
                        invoiceContentHeight += 1;
                    }

                    for (int i = 0; i < invoiceContentHeight; i++)
                    {
                        sbPhone.Append("  " + new string(invoiceContent.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }

                // This is the delivery copy. Both the delivery-only option and the normal option
                // select it. The customer block below tests the customer-only option and the
                // normal option the same way, so the normal option prints both copies, delivery
                // first.
                if (printSmallTicket.Contains("只打印配送联") ||
                    printSmallTicket.Contains("正常打印外卖单"))
                {
                    // For the two 口碑 spellings, the 给配送 header carries the aging type, and it is
                    // left out entirely when ORDER_AGING_TYPE is empty. Every other platform gets
                    // the plain header.
                    if (takeoutPlatform == "koubei" || takeoutPlatform == "口碑")
                    {
                        if (!string.IsNullOrEmpty(agingtype))
                            PrintTextByPaperWidth("  给配送" + agingtype + "\r\n", 40, 60);
                    }
                    else
                        PrintTextByPaperWidth("  给配送\r\n", 40, 60);
                    // Separator lines are sent with 24 as the second argument, the order-number
                    // heading with 50, the item rows and totals with 32, and most label lines with
                    // 40. The third argument is 60 in every call in this method.
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

                    // Heading choice: only the spelling 口碑 gets the 点餐 suffix, so "koubei" falls
                    // through to the aging-type tests. ZITI adds 堂食 plus a table-number line,
                    // WAIDAI adds 自提, and any other non-empty type adds nothing. The 拼好饭 suffix is
                    // used in this copy only when the aging type is empty and IS_PHF is "1".
                    if (takeoutPlatform == "口碑")
                    {
                        PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "点餐" + "\r\n", 50, 60);
                    }
                    else if (agingtype != null && agingtype != "")
                    {
                        if (agingtype == "ZITI")
                        {
                            PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "堂食" + "\r\n", 50, 60);
                            PrintTextByPaperWidth("  " + "台号" + ":" + tableNo + "\r\n", 50, 60);
                        }
                        else if (agingtype == "WAIDAI")
                        {
                            PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "自提" + "\r\n", 50, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "\r\n", 50, 60);
                        }
                    }
                    else
                    {
                        if (isPhoFish == "1")
                        {
                            PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "外卖-拼好饭" + "\r\n", 50, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "\r\n", 50, 60);
                        }
                    }

                    // Names longer than 10 characters are wrapped. The first line starts with "
                    // *" followed directly by the first chunk's own two-space indent, and no
                    // closing asterisk is printed. A name of 10 characters or fewer prints on one
                    // line between asterisks, and its line breaks are not stripped.
                    if (poiName.Length > 10)
                    {
                        poiName = System.Text.RegularExpressions.Regex.Replace(poiName, @"[\r\n]", "");
                        int poiNameHeight = poiName.Length / 10;

                        if (poiName.Length % 10 > 0)
                        {
                            poiNameHeight += 1;
                        }

                        for (int i = 0; i < poiNameHeight; i++)
                        {
                            sbPoiName.Append("  " + new string(poiName.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                        }
                        // sbPoiName is left filled after this call, so the customer copy has to
                        // clear it before reuse.
                        PrintTextByPaperWidth("  *" + sbPoiName.ToString() + "\r\n", 32, 60);
                    }
                    else
                    {
                        PrintTextByPaperWidth("  *" + poiName + "*\r\n", 32, 60);
                    }

                    PrintTextByPaperWidth("   \r\n", 40, 60);
                    // An empty ORDER_PRE_DELIVERY_TIME prints an immediate request, using 取餐
                    // wording only for ZITI and 送达 wording otherwise, including when the aging
                    // type is empty. A set time prints over three lines: the 期望于 label, the time
                    // as stored, then the same 取餐 or 送达 choice.
                    if (string.IsNullOrEmpty(deliveryTime))
                    {
                        if (agingtype != null && agingtype != "")
                        {
                            if (agingtype == "ZITI")
                            {
                                PrintTextByPaperWidth("  " + "期望立即取餐！" + "\r\n", 40, 60);
                            }
                            else
                            {
                                PrintTextByPaperWidth("  " + "期望立即送达！" + "\r\n", 40, 60);
                            }
                        }
                        else
                        {
                            PrintTextByPaperWidth("  " + "期望立即送达！" + "\r\n", 40, 60);
                        }
                    }
                    else
                    {
                        PrintTextByPaperWidth("  " + "期望于" + "\r\n", 40, 60);
                        PrintTextByPaperWidth("    " + deliveryTime + "\r\n", 28, 60);
                        if (agingtype != null && agingtype != "")
                        {
                            if (agingtype == "ZITI")
                            {
                                PrintTextByPaperWidth("                 " + "取餐" + "\r\n", 40, 60);
                            }
                            else
                            {
                                PrintTextByPaperWidth("                 " + "送达" + "\r\n", 40, 60);
                            }
                        }
                        else
                        {
                            PrintTextByPaperWidth("                 " + "送达" + "\r\n", 40, 60);
                        }
                    }
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    PrintTextByPaperWidth("  " + "下单时间:" + "" + orderTime + "\r\n", 24, 60);
                    // The print time comes from the local clock when this line is built, so the
                    // two copies can show different seconds.
                    PrintTextByPaperWidth("  " + "打印时间:" + "" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);//打印时间
                    // The print-mode line is fixed text and does not depend on
                    // manualTakeOrdersStatus.
                    PrintTextByPaperWidth("  " + "打印模式:" + "" + "手动接单打印小票\r\n", 24, 60); //打印模式:手动接单打印小票
                    PrintTextByPaperWidth("  " + "订单号:" + "" + orderId + "\r\n", 24, 60); //订单号:
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    // sbPhone is printed as one block between separators. When the remark was
                    // empty it still holds at least the remark label.
                    PrintTextByPaperWidth(sbPhone.ToString(), 40, 60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

                    //收货地址
                    StringBuilder sbAddress = new StringBuilder();
                    // The address is wrapped with Substring rather than Skip/Take, but to the same
                    // 10-character width. Example: 25 characters gives two full lines from the
                    // loop and a final 5-character line. Exactly 20 characters gives one line from
                    // the loop, which stops at 10 remaining, and the last 10 print in the final
                    // line. An empty address prints no address line.
                    buyerAddress = System.Text.RegularExpressions.Regex.Replace(buyerAddress, @"[\n\r]", "");
                    if (buyerAddress.Length > 10)
                    {
                        while (buyerAddress.Length > 10)
                        {
                            sbAddress.Append("  " + buyerAddress.Substring(0, 10) + "\r\n");
                            buyerAddress = buyerAddress.Substring(10);
                        }
                    }
                    if (buyerAddress.Length > 0)
                    {
                        sbAddress.Append("  " + buyerAddress + "\r\n");
                    }
                    // Mobile, telephone and name each get a line even when empty, so missing
                    // values still print as indented blank lines.
                    sbAddress.Append("  " + phone + "\r\n");
                    sbAddress.Append("  " + orderTel + "\r\n");
                    sbAddress.Append("  " + userName + "\r\n");
                    PrintTextByPaperWidth(sbAddress.ToString(), 40, 60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

                    // This column header has the same layout in both copies, and the item rows
                    // below are padded to line up under it.
                    StringBuilder sb8 = new StringBuilder();
                    sb8.Append(" \r\n");
                    sb8.Append("  --------------------------------\r\n");
                    sb8.Append("      " + "品名" + "    " + "数量/重量" + "      " + "金额" + "  " + "\r\n");
                    sb8.Append("  --------------------------------\r\n");
                    PrintTextByPaperWidth(sb8.ToString(), 24, 60);
                    //外卖订单打印菜品
                    foreach (Dictionary<string, object> orderItemDic in orderItemList)
                    {
                        // SKU_NAME must be present and non-null, since ToString is called on it
                        // directly. FOOD_PROPERTY and UNIT must exist as keys but may be null. The
                        // property text is joined to the name before wrapping.
                        string foodName = orderItemDic["SKU_NAME"].ToString() + (orderItemDic["FOOD_PROPERTY"] == null ? "" : orderItemDic["FOOD_PROPERTY"].ToString());
                        string unit = orderItemDic["UNIT"] == null ? "" : orderItemDic["UNIT"].ToString();

                        // Wrapping keeps 10 characters per line and puts the unit after the last
                        // chunk. The row then continues on a new line indented by five spaces,
                        // where quantity and amount follow. An empty name skips both the unit and
                        // the indent, so quantity and amount start at the left edge.
                        if (foodName.Length > 10)
                        {
                            while (foodName.Length > 10)
                            {
                                sbOrderInfo.Append("  " + foodName.Substring(0, 10) + "\r\n");
                                foodName = foodName.Substring(10);
                            }
                        }
                        if (foodName.Length > 0)
                        {
                            sbOrderInfo.Append("  " + foodName + "  " + unit + "\r\n");
                            sbOrderInfo.Append("     ");
                        }

                        // Quantity is right-aligned by adding two spaces per missing character
                        // below 6. Example: "2" is 5 characters short, giving 10 spaces then "*2".
                        // A quantity of 6 or more characters is written with no padding.
                        string quantity = StringUtil.toString(orderItemDic["QUANTITY"]);
                        if (quantity.Length < 6)
                        {
                            for (int s = 0; s < 6 - quantity.Length; s++)
                            {
                                sbOrderInfo.Append("  ");
                            }

                            sbOrderInfo.Append("*").Append(quantity);
                        }
                        else
                        {
                            sbOrderInfo.Append("*").Append(quantity);
                        }

                        sbOrderInfo.Append(" ");
                        // The line amount is PRICE times QUANTITY, formatted with two decimals in
                        // the current culture, then padded with one space per missing character
                        // below 6. Example: PRICE 12.5 and QUANTITY 2 give "25.00", 5 characters,
                        // so one space is added. "123.00" is written as is.
                        string price = (Convert.ToDouble(orderItemDic["PRICE"]) * Convert.ToDouble(orderItemDic["QUANTITY"])).ToString("F2");
                        if (price.Length < 6)
                        {
                            for (int s = 0; s < 6 - price.Length; s++)
                            {
                                sbOrderInfo.Append(" ");
                            }
                            sbOrderInfo.Append(price);
                        }
                        else
                        {
                            sbOrderInfo.Append(price);
                        }
                        sbOrderInfo.Append(" \r\n");

                        //判断是否有配菜
                        if (orderItemDic["ITEM_TYPE"].ToString() == "1")
                        {
                            // ITEM_TYPE must be non-null on every item. Items whose ITEM_TYPE is
                            // "1" carry their accompaniments as a JSON array in DETAILS, read with
                            // Json.NET into JObjects. Each element needs skuName, quantity and
                            // price. A missing foodProperty or unit comes back from the indexer as
                            // null and is mapped to an empty string.
                            List<JObject> arrayDetail = (List<JObject>)Newtonsoft.Json.JsonConvert.DeserializeObject(orderItemDic["DETAILS"].ToString(), typeof(List<JObject>));
                            foreach (JObject accompanySku in arrayDetail)
                            {
                                string accompanySkuName = accompanySku["skuName"].ToString() + (accompanySku["foodProperty"] == null ? "" : accompanySku["foodProperty"].ToString());
                                string accompanySkuUnit = accompanySku["unit"] == null ? "" : accompanySku["unit"].ToString();

                                // Accompaniments use a four-space indent for name lines and a
                                // fifteen-space continuation. Their quantity and amount are padded
                                // with one space per missing character below 6, with three spaces
                                // between the two instead of one, so they print indented under
                                // their parent item.
                                if (accompanySkuName.Length > 10)
                                {
                                    while (accompanySkuName.Length > 10)
                                    {
                                        sbOrderInfo.Append("    " + accompanySkuName.Substring(0, 10) + "\r\n");
                                        accompanySkuName = accompanySkuName.Substring(10);
                                    }
                                }
                                if (accompanySkuName.Length > 0)
                                {
                                    sbOrderInfo.Append("    " + accompanySkuName + "  " + accompanySkuUnit + "\r\n");
                                    sbOrderInfo.Append("               ");
                                }

                                string quantity1 = StringUtil.toString(accompanySku["quantity"]);
                                if (quantity1.Length < 6)
                                {
                                    for (int s = 0; s < 6 - quantity1.Length; s++)
                                    {
                                        sbOrderInfo.Append(" ");
                                    }

                                    sbOrderInfo.Append("*").Append(quantity1);
                                }
                                else
                                {
                                    sbOrderInfo.Append("*").Append(quantity1);
                                }

                                sbOrderInfo.Append("   ");
                                string accompanyPrice = (Convert.ToDouble(accompanySku["price"]) * Convert.ToDouble(accompanySku["quantity"])).ToString("F2");
                                if (accompanyPrice.Length < 6)
                                {
                                    for (int s = 0; s < 6 - accompanyPrice.Length; s++)
                                    {
                                        sbOrderInfo.Append(" ");
                                    }
                                    sbOrderInfo.Append(accompanyPrice);
                                }
                                else
                                {
                                    sbOrderInfo.Append(accompanyPrice);
                                }
                                sbOrderInfo.Append(" \r\n");
                            }
                        }
                    }
                    // All item rows, accompaniments included, go to the printer in a single call
                    // after the loop, so an exception inside the loop means none of this copy's
                    // rows print.
                    PrintTextByPaperWidth(sbOrderInfo.ToString(), 32, 60);

                    StringBuilder otherSB = new StringBuilder();
                    otherSB.Append("  ---------------其它-------------\r\n");
                    otherSB.Append("  \r\n");

                    //配送费 包装费
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) && !"0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]))
                    {
                        otherSB.Append("  " + "配送费" + "                " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) && !"0".Equals(orderHeaderAndUser["PACKAGING_MONEY"]))
                    {
                        otherSB.Append("  " + "包装费" + "                " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }

                    //优惠
                    if (UtilValidate.isNotEmpty(orderDiscountList))
                    {
                        foreach (Dictionary<string, object> discountDic in orderDiscountList)
                        {
                            // DISCOUNT_CODE and DISCOUNT_PRICE must be non-null here, since
                            // ToString is called on both directly.
                            string discountCode = discountDic["DISCOUNT_CODE"].ToString();
                            string discountPrice = discountDic["DISCOUNT_PRICE"].ToString();
                            // Discount label layout by length. Up to 15 characters stays on one
                            // bracketed line, and the price follows on that line. 16 to 30 puts
                            // the first 10 characters on one line and the rest, with the closing
                            // bracket, on the next, still followed by the price. 31 to 40 splits
                            // the same way but ends the line, so the price gets its own line. Over
                            // 40 prints the label whole, and the price gets its own line.
                            if (discountCode.Length <= 15)
                            {
                                otherSB.Append("[" + StringUtil.toString(discountCode) + "]");
                            }
                            else if (discountCode.Length > 15 && discountCode.Length <= 30)
                            {
                                string str8 = discountCode;
                                string strNew = str8.Substring(0, 10);
                                string nextLineStr = discountCode.Substring(10, discountCode.ToString().Length - 10);
                                otherSB.Append("[" + StringUtil.toString(strNew) + "\r\n");
                                otherSB.Append("  " + StringUtil.toString(nextLineStr) + "]");
                            }
                            else if (discountCode.Length > 30 && discountCode.Length <= 40)
                            {
                                string str8 = discountCode;
                                string strNew = str8.Substring(0, 10);
                                string nextLineStr = discountCode.Substring(10, discountCode.ToString().Length - 10);
                                otherSB.Append("[" + StringUtil.toString(strNew) + "\r\n");
                                otherSB.Append("  " + StringUtil.toString(nextLineStr) + "]\r\n");
                            }
                            else
                            {
                                otherSB.Append("[" + StringUtil.toString(discountCode) + "]\r\n");
                            }
                            // The price is left-padded to at least 5 characters. Example: "3"
                            // becomes four spaces followed by "3", while "12.50" is unchanged.
                            otherSB.Append(StringUtil.toString(discountPrice).PadLeft(5, ' ') + "\r\n");
                        }
                    }

                    // totalActivityAmount is printed exactly as passed, without number formatting.
                    otherSB.Append("  " + "优惠合计" + ":               " + totalActivityAmount + "\r\n");
                    otherSB.Append("  " + "********************************" + "\r\n");
                    PrintTextByPaperWidth(otherSB.ToString(), 24, 60);

                    StringBuilder sb4 = new StringBuilder();
                    // sumMoney must parse as a double. It is reprinted with two decimals; for
                    // example, "35.5" prints as "商品价格:35.50" after a leading space.
                    string paymoneystr1 = " " + "商品价格" + ":" + Convert.ToDouble(sumMoney).ToString("F2");
                    if (paymoneystr1.Length < 20)
                    {
                        for (int j = 0; j < 20 - paymoneystr1.Length; j++)
                        {
                            sb4.Append("");
                        }
                    }
                    sb4.Append(" ");
                    sb4.Append(paymoneystr1 + "\r\n");
                    PrintTextByPaperWidth(sb4.ToString(), 32, 60);

                    sb4 = new StringBuilder("");
                    sb4.Append("  ");
                    // totalMoney1 is built only for its length. The printed line is assembled
                    // again from payment and ORDER_BUYER_PAYABLE_MONEY, which is printed as stored
                    // with 元 appended.
                    StringBuilder totalMoney1 = new StringBuilder("(" + payment + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));

                    if (totalMoney1.Length < 14)
                    {
                        for (int k = 0; k < 14 - paymoneystr1.Length; k++)
                        {
                            sb4.Append(" ");
                        }
                    }
                    sb4.Append("(" + payment + ")");
                    sb4.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元" + "\r\n");
                    PrintTextByPaperWidth(sb4.ToString(), 32, 60);

                    // Four blank lines end the delivery copy before anything else is sent.
                    StringBuilder sbBlank = new StringBuilder();
                    sbBlank.Append(" \r\n");
                    sbBlank.Append(" \r\n");
                    sbBlank.Append(" \r\n");
                    sbBlank.Append(" \r\n");
                    PrintTextByPaperWidth(sbBlank.ToString(), 40, 60);
                }

                buyerAddress = province + city + district + buyerAddress;

                // This is the customer copy. It repeats the delivery copy's heading, store name,
                // times, item layout and totals, but leaves out the expected-time block, the order
                // number, the remark and invoice block and the address.
                if (printSmallTicket.Contains("只打印客户联") ||
                    printSmallTicket.Contains("正常打印外卖单"))
                {
                    PrintTextByPaperWidth("  " + "给客户" + "\r\n", 40, 60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    // Heading rules differ from the delivery copy. An empty aging type prints the
                    // 外卖 suffix, and the 拼好饭 check is made only for a non-empty aging type other
                    // than ZITI and WAIDAI.
                    if (takeoutPlatform == "口碑")
                    {
                        PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "点餐" + "\r\n", 50, 60);

                    }
                    else if(agingtype != null && agingtype != "")
                    {
                        if (agingtype == "ZITI")
                        {
                            PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "堂食" + "\r\n", 50, 60);
                            PrintTextByPaperWidth("  " + "台号" + ":" + tableNo + "\r\n", 50, 60);
                        }
                        else if (agingtype == "WAIDAI")
                        {
                            PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "自提" + "\r\n", 50, 60);

                        }
                        else
                        {
                            if (isPhoFish == "1")
                            {
                                PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "外卖-拼好饭" + "\r\n", 50, 60);
                            }
                            else
                            {
                                PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "\r\n", 50, 60);
                            }
                        }
                    }
                    else
                    {
                        PrintTextByPaperWidth(" #" + orderIndex + takeoutPlatform + "外卖" + "\r\n", 50, 60);
                    }
                    // The builder is cleared because the delivery copy may already have filled it;
                    // otherwise a long store name would print twice in this copy.
                    sbPoiName.Clear();

                    if (poiName.Length > 10)
                    {
                        poiName = System.Text.RegularExpressions.Regex.Replace(poiName, @"[\r\n]", "");
                        int poiNameHeight = poiName.Length / 10;

                        if (poiName.Length % 10 > 0)
                        {
                            poiNameHeight += 1;
                        }

                        for (int i = 0; i < poiNameHeight; i++)
                        {
                            sbPoiName.Append("  " + new string(poiName.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                        }
                        PrintTextByPaperWidth("  *" + sbPoiName.ToString() + "\r\n", 32, 60);
                    }
                    else
                    {
                        PrintTextByPaperWidth("  *" + poiName + "*\r\n", 32, 60);
                    }

                    PrintTextByPaperWidth("   \r\n", 40, 60);
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
                    PrintTextByPaperWidth("  " + "下单时间:" + "" + orderTime + "\r\n", 24, 60);
                    PrintTextByPaperWidth("  " + "打印时间:" + "" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);//打印时间
                    PrintTextByPaperWidth("  " + "打印模式:" + "" + "手动接单打印小票\r\n", 24, 60); //打印模式:手动接单打印小票
                    PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

                    StringBuilder sb8 = new StringBuilder();
                    sb8.Append(" \r\n");
                    sb8.Append("  --------------------------------\r\n");
                    sb8.Append("      " + "品名" + "    " + "数量/重量" + "      " + "金额" + "  " + "\r\n");
                    sb8.Append("  --------------------------------\r\n");
                    PrintTextByPaperWidth(sb8.ToString(), 24, 60);
                    // A new builder keeps this copy's rows apart from sbOrderInfo, which still
                    // holds the delivery copy's rows.
                    StringBuilder sb = new StringBuilder();

                    //外卖订单打印菜品
                    foreach (Dictionary<string, object> orderItemDic in orderItemList)
                    {
                        // Each item uses the same layout as the delivery copy: 10-character name
                        // wrapping, two-space quantity padding, one-space amount padding, and
                        // accompaniments from DETAILS when ITEM_TYPE is "1".
                        string foodName = orderItemDic["SKU_NAME"].ToString() + (orderItemDic["FOOD_PROPERTY"] == null ? "" : orderItemDic["FOOD_PROPERTY"].ToString());
                        string unit = orderItemDic["UNIT"] == null ? "" : orderItemDic["UNIT"].ToString();

                        if (foodName.Length > 10)
                        {
                            while (foodName.Length > 10)
                            {
                                sb.Append("  " + foodName.Substring(0, 10) + "\r\n");
                                foodName = foodName.Substring(10);
                            }
                        }
                        if (foodName.Length > 0)
                        {
                            sb.Append("  " + foodName + "  " + unit + "\r\n");
                            sb.Append("     ");
                        }

                        string quantity = StringUtil.toString(orderItemDic["QUANTITY"]);
                        if (quantity.Length < 6)
                        {
                            for (int s = 0; s < 6 - quantity.Length; s++)
                            {
                                sb.Append("  ");
                            }

                            sb.Append("*").Append(quantity);
                        }
                        else
                        {
                            sb.Append("*").Append(quantity);
                        }

                        sb.Append(" ");
                        string price = (Convert.ToDouble(orderItemDic["PRICE"]) * Convert.ToDouble(orderItemDic["QUANTITY"])).ToString("F2");
                        if (price.Length < 6)
                        {
                            for (int s = 0; s < 6 - price.Length; s++)
                            {
                                sb.Append(" ");
                            }
                            sb.Append(price);
                        }
                        else
                        {
                            sb.Append(price);
                        }
                        sb.Append(" \r\n");

                        //判断是否有配菜
                        if (orderItemDic["ITEM_TYPE"].ToString() == "1")
                        {
                            List<JObject> arrayDetail = (List<JObject>)Newtonsoft.Json.JsonConvert.DeserializeObject(orderItemDic["DETAILS"].ToString(), typeof(List<JObject>));
                            foreach (JObject accompanySku in arrayDetail)
                            {
                                string accompanySkuName = accompanySku["skuName"].ToString() + (accompanySku["foodProperty"] == null ? "" : accompanySku["foodProperty"].ToString());
                                string accompanySkuUnit = accompanySku["unit"] == null ? "" : accompanySku["unit"].ToString();

                                if (accompanySkuName.Length > 10)
                                {
                                    while (accompanySkuName.Length > 10)
                                    {
                                        sb.Append("    " + accompanySkuName.Substring(0, 10) + "\r\n");
                                        accompanySkuName = accompanySkuName.Substring(10);
                                    }
                                }
                                if (accompanySkuName.Length > 0)
                                {
                                    sb.Append("    " + accompanySkuName + "  " + accompanySkuUnit + "\r\n");
                                    sb.Append("               ");
                                }

                                string quantity1 = StringUtil.toString(accompanySku["quantity"]);
                                if (quantity1.Length < 6)
                                {
                                    for (int s = 0; s < 6 - quantity1.Length; s++)
                                    {
                                        sb.Append(" ");
                                    }

                                    sb.Append("*").Append(quantity1);
                                }
                                else
                                {
                                    sb.Append("*").Append(quantity1);
                                }

                                sb.Append("   ");
                                string accompanyPrice = (Convert.ToDouble(accompanySku["price"]) * Convert.ToDouble(accompanySku["quantity"])).ToString("F2");
                                if (accompanyPrice.Length < 6)
                                {
                                    for (int s = 0; s < 6 - accompanyPrice.Length; s++)
                                    {
                                        sb.Append(" ");
                                    }
                                    sb.Append(accompanyPrice);
                                }
                                else
                                {
                                    sb.Append(accompanyPrice);
                                }
                                sb.Append(" \r\n");
                            }
                        }
                    }
                    PrintTextByPaperWidth(sb.ToString(), 32, 60);

                    StringBuilder otherSB = new StringBuilder();
                    otherSB.Append("  ---------------其它-------------\r\n");
                    otherSB.Append("  \r\n");
                    //配送费  包装费
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) && !"0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]))
                    {
                        otherSB.Append("  " + "配送费" + "                " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }
                    if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) && !"0".Equals(orderHeaderAndUser["PACKAGING_MONEY"]))
                    {
                        otherSB.Append("  " + "包装费" + "                " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
                    }

                    //优惠
                    if (UtilValidate.isNotEmpty(orderDiscountList))
                    {
                        foreach (Dictionary<string, object> discountDic in orderDiscountList)
                        {
                            string discountCode = discountDic["DISCOUNT_CODE"].ToString();
                            // Unlike the delivery copy, a null DISCOUNT_PRICE is tolerated here,
                            // and two spaces are always appended after the value before it is
                            // padded.
                            string discountPrice = discountDic["DISCOUNT_PRICE"]?.ToString() + "  ";
                            // The discount labels use the same length-based bracket layout as in
                            // the delivery copy.
                            if (discountCode.Length <= 15)
                            {
                                otherSB.Append("[" + StringUtil.toString(discountCode) + "]");
                            }
                            else if (discountCode.Length > 15 && discountCode.Length <= 30)
                            {
                                string str8 = discountCode;
                                string strNew = str8.Substring(0, 10);
                                string nextLineStr = discountCode.Substring(10, discountCode.ToString().Length - 10);
                                otherSB.Append("[" + StringUtil.toString(strNew) + "\r\n");
                                otherSB.Append("  " + StringUtil.toString(nextLineStr) + "]");
                            }
                            else if (discountCode.Length > 30 && discountCode.Length <= 40)
                            {
                                string str8 = discountCode;
                                string strNew = str8.Substring(0, 10);
                                string nextLineStr = discountCode.Substring(10, discountCode.ToString().Length - 10);
                                otherSB.Append("[" + StringUtil.toString(strNew) + "\r\n");
                                otherSB.Append("  " + StringUtil.toString(nextLineStr) + "]\r\n");
                            }
                            else
                            {
                                otherSB.Append("[" + StringUtil.toString(discountCode) + "]\r\n");
                            }

                            otherSB.Append(StringUtil.toString(discountPrice).PadLeft(5, ' ') + "\r\n");
                        }
                    }

                    otherSB.Append("  " + "优惠合计" + ":               " + totalActivityAmount + "\r\n");
                    otherSB.Append("  " + "********************************" + "\r\n");
                    PrintTextByPaperWidth(otherSB.ToString(), 24, 60);

                    StringBuilder sb4 = new StringBuilder();
                    // The totals repeat the delivery copy: sumMoney with two decimals, then the
                    // payment label and ORDER_BUYER_PAYABLE_MONEY with 元.
                    string paymoneystr1 = " " + "商品价格" + ":" + Convert.ToDouble(sumMoney).ToString("F2");
                    if (paymoneystr1.Length < 20)
                    {
                        for (int j = 0; j < 20 - paymoneystr1.Length; j++)
                        {
                            sb4.Append("");
                        }
                    }
                    sb4.Append(" ");
                    sb4.Append(paymoneystr1 + "\r\n");
                    PrintTextByPaperWidth(sb4.ToString(), 32, 60);

                    sb4 = new StringBuilder("");
                    sb4.Append("  ");
                    StringBuilder totalMoney1 = new StringBuilder("(" + payment + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));

                    if (totalMoney1.Length < 14)
                    {
                        for (int k = 0; k < 14 - paymoneystr1.Length; k++)
                        {
                            sb4.Append(" ");
                        }
                    }
                    sb4.Append("(" + payment + ")");
                    sb4.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元" + "\r\n");
                    PrintTextByPaperWidth(sb4.ToString(), 32, 60);

                }
                //条形码
                StringBuilder sb9 = new StringBuilder();
                // The barcode runs after whichever copies were printed. It needs barCode to be
                // exactly "打印", and both AttrationItem version strings to be non-empty, equal to
                // each other and one of the listed values. Otherwise only the trailing blank lines
                // follow.
                if (barCode == "打印")
                {
                    if (!string.IsNullOrEmpty(AttrationItem.cDllVersion) &&
                        !string.IsNullOrEmpty(AttrationItem.posDllVersion))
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
                            // One blank line is sent before doNotPrintTakeBarCode is called with
                            // the order id. sb9 is not cleared afterwards, so the final send below
                            // repeats that blank line, then another, then the PLAT_ORDER_ID text,
                            // then six line endings.
                            sb9.Append(" \r\n");
                            PrintTextByPaperWidth(sb9.ToString(), 24, 60);

                            doNotPrintTakeBarCode("zy\\TAKE", orderId);
                            sb9.Append(" \r\n");
                            // PLAT_ORDER_ID is read here by direct indexing, so the key must be
                            // present even though orderId was read with the missing-or-null
                            // pattern.
                            sb9.Append("  " + orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
                            logger.Debug("printTakeOutDbTicket给客户打印条形码成功：" + orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
                        }

                    }
                }

                sb9.Append(" \r\n");
                sb9.Append(" \r\n");
                sb9.Append(" \r\n");
                sb9.Append(" \r\n");
                sb9.Append(" \r\n");
                sb9.Append(" \r\n");
                // Only this last send's return value is kept. It is compared with 0x00f0 below,
                // the same value BeginPrint(0) must also return for the printWaiMai branch to run.
                int result = PrintTextByPaperWidth(sb9.ToString(), 40, 60);
                // This loop waits for the shared isPrint flag. Each pass that finds the flag set
                // sleeps one second, so the wait lasts about 60 seconds at most. Once a pass finds
                // the flag clear, the flag is claimed and every branch inside returns, so the loop
                // never runs past that pass.
                for (int s = 0; s < 60; s++)
                {

                    if (!isPrint)
                    {
                        isPrint = true;
                        // Two checks must both give 0x00f0: the final text send and BeginPrint(0).
                        // A different value from either clears the flag, logs the codes and shows
                        // the driver message before returning, so the platform follow-up is
                        // skipped.
                        if (result == 0x00f0)
                        {
                            int status = BeginPrint(0);
                            if (status == 0x00f0)
                            {
                                isPrint = false;
                                // BeginPrint is called with 8 only after BeginPrint(0) returned
                                // 0x00f0, and its result is not checked.
                                BeginPrint(8);
                                // The platform name from the header is reduced to a code by
                                // substring tests in this order, and the first match wins; for
                                // example, "美团外卖" becomes "meituan". A name matching none of them
                                // is passed to printWaiMai unchanged, as read from PLATFORM.
                                if (takeoutPlatform.Contains("饿了么"))
                                {
                                    takeoutPlatform = "eleme";
                                }
                                else if (takeoutPlatform.Contains("美团"))
                                {
                                    takeoutPlatform = "meituan";
                                }
                                else if (takeoutPlatform.Contains("小程序"))
                                {
                                    takeoutPlatform = "qimai";
                                }
                                else if (takeoutPlatform.Contains("京东"))
                                {
                                    takeoutPlatform = "jdhome";
                                }
                                else if (takeoutPlatform.Contains("抖音"))
                                {
                                    takeoutPlatform = "douyin";
                                }
                                printWaiMai(orderId, takeoutPlatform);
                                // The flag was already cleared above.
                                return;
                            }
                            else
                            {
                                isPrint = false;
                                logger.Error("PrintTicket printTakeOutDbTicket：打印状态为:" + status.ToString() + "," + result.ToString());
                                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                                return;
                            }

                        }
                        else
                        {
                            // This branch is reached when the final text send did not return
                            // 0x00f0, and BeginPrint is not called at all.
                            isPrint = false;
                            NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                            logger.Error("PrintTicket printTakeOutDbTicket 设置状态为:" + result.ToString());
                            return;
                        }
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // Reached only when every one of the 60 passes found isPrint already set, so
                // BeginPrint was never called for this ticket; the flag is left to the call that
                // holds it.
                printerBusy("printTakeOutDbTicket", orderId);
            }
            catch (Exception ex)
            {
                // The flag is cleared in the catch without checking which call set it, and the
                // exception is logged but not rethrown, so callers see a normal return.
                isPrint = false;
                logger.Error("PrintTicket printTakeOutDbTicket catch:" + ex.ToString());
            }
        }
    }
}
