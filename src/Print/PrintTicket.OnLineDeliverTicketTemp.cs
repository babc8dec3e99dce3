using System;
using System.Data.SqlClient;
using System.Text;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Drawing.Text;
using System.Drawing.Printing;
using PosCommons.Model;
using PosCommons.CommonMethod;
using PosCommons.Model.UserModel;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Windows.Forms;
using PosCommons.Model.Temp;
using PosCommons.Database;
using NLog;

namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        //通过产品ID查询此产品属于那种称斤范围
        public static void getZYProductWeightRange(string productId, decimal zlNum, decimal ljNum, string flavor, string bfStr)
        {
            string xscTag = "";
            DataBase sqlHelper = new DataBase();
            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" select  *  from ZY_PRODUCT_WEIGHT_RANGE  where PRODUCT_ID=@productId  ORDER by XSC_TAG desc");
            List<ZYProductWeightRange> zYProductWeightRangeList = sqlHelper.GetDataSql<ZYProductWeightRange>(sqlSB.ToString(), new SqlParameter[] { new SqlParameter("@productId", productId ?? "") });
            if (zYProductWeightRangeList != null && zYProductWeightRangeList.Count > 0)
            {
                // With ljNum of 1 or more both out-of-range fallbacks apply; below 1 only the
                // upper fallback does, so a small weight with ljNum below 1 can match nothing.
                if (ljNum >= 1)
                {
                    // An empty flavor or a non-positive weight skips matching entirely in this
                    // branch, leaving the result list unchanged.
                    if (flavor != "" && zlNum > 0)
                    {
                        // The list is non-empty here, so Last() cannot throw and FirstOrDefault()
                        // cannot return null.
                        var maxData = zYProductWeightRangeList.Last();
                        var minData = zYProductWeightRangeList.FirstOrDefault();
                        // Every row whose inclusive range holds zlNum adds its standard, so
                        // overlapping or touching ranges (e.g. 0-500 and 500-1000 with zlNum 500)
                        // add the condiments twice.
                        for (int i = 0; i < zYProductWeightRangeList.Count(); i++)
                        {
                            decimal MIN_XSC = zYProductWeightRangeList[i].MIN_XSC;
                            decimal MAX_XSC = zYProductWeightRangeList[i].MAX_XSC;
                            if (MIN_XSC <= zlNum && zlNum <= MAX_XSC)
                            {
                                xscTag = zYProductWeightRangeList[i].XSC_TAG;

                                if (xscTag != "" && flavor != "")
                                {
                                    getZYCondimentStandard(xscTag, flavor, zlNum, ljNum, bfStr);
                                }
                            }
                        }

                        // Rows are ordered by XSC_TAG descending, so Last() holds the lowest tag;
                        // a weight below that row's MIN_XSC still gets a standard from it instead
                        // of none.
                        if (maxData.MIN_XSC > zlNum)
                        {
                            getZYCondimentStandard(maxData.XSC_TAG, flavor, zlNum, ljNum, bfStr);
                        }
                        // First() holds the highest tag; a weight above its MAX_XSC falls back to
                        // that row, so weights beyond every range still produce condiments.
                        if (minData.MAX_XSC < zlNum)
                        {
                            getZYCondimentStandard(minData.XSC_TAG, flavor, zlNum, ljNum, bfStr);
                        }
                    }
                }
                else if (Convert.ToDecimal(zlNum) > 0)
                {
                    for (int i = 0; i < zYProductWeightRangeList.Count(); i++)
                    {
                        decimal MIN_XSC = zYProductWeightRangeList[i].MIN_XSC;
                        decimal MAX_XSC = zYProductWeightRangeList[i].MAX_XSC;
                        if (MIN_XSC <= zlNum && MAX_XSC >= zlNum)
                        {
                            xscTag = zYProductWeightRangeList[i].XSC_TAG;
                            if (xscTag != "" && flavor != "")
                            {
                                getZYCondimentStandard(xscTag, flavor, zlNum, ljNum, bfStr);
                            }
                        }
                    }

                    // Rows were read with XSC_TAG descending, so this is the highest tag; only
                    // weights above its MAX_XSC fall back to it here.
                    var minData = zYProductWeightRangeList.FirstOrDefault();
                    // Unlike the loop above, this fallback does not check that flavor is
                    // non-empty.
                    if (minData.MAX_XSC < zlNum)
                    {
                        getZYCondimentStandard(minData.XSC_TAG, flavor, zlNum, ljNum, bfStr);
                    }
                }
            }
        }

        // 根据产品称斤范围匹配配料标准
        public static void getZYCondimentStandard(string xscTagOne, string flavorStr, decimal zlNum, decimal ljNum, string bfStr)
        {
            DataBase sqlHelper = new DataBase();
            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" select  *  from ZY_CONDIMENT_STANDARD   where XSC_TAG= @xscTag  AND FLAVOR = @flavor   ORDER BY USER_ORDER ");
            // The flavor parameter carries a trailing space, so it only equals FLAVOR values
            // stored with that space.
            List<ZYCondimentStandard> zYCondimentStandardList = sqlHelper.GetDataSql<ZYCondimentStandard>(sqlSB.ToString(), new SqlParameter[] { new SqlParameter("@xscTag", xscTagOne ?? ""), new SqlParameter("@flavor", flavorStr + " ") });
            if (zYCondimentStandardList != null && zYCondimentStandardList.Count > 0)
            {
                for (int x = 0; x < zYCondimentStandardList.Count(); x++)
                {
                    ZYCondimentStandard zYCondimentStandardoOne = new ZYCondimentStandard();
                    // Any condiment whose name appears anywhere in bfStr is left out, including
                    // names that are only a substring of bfStr; a null bfStr throws here.
                    if (bfStr.Contains(zYCondimentStandardList[x].CONDIMENT_NAME))
                    {
                        continue;
                    }
                    zYCondimentStandardoOne.GEO_ID = zYCondimentStandardList[x].GEO_ID;  //店编号
                    zYCondimentStandardoOne.PRODUCT_ID = zYCondimentStandardList[x].PRODUCT_ID;   //产品编码
                    zYCondimentStandardoOne.PRODUCT_NAME = zYCondimentStandardList[x].PRODUCT_NAME;//产品名称
                    zYCondimentStandardoOne.XSC_TAG = zYCondimentStandardList[x].XSC_TAG;  // 取小称范围标签       	
                    zYCondimentStandardoOne.FLAVOR = zYCondimentStandardList[x].FLAVOR;    //口味
                    zYCondimentStandardoOne.CONDIMENT_ID = zYCondimentStandardList[x].CONDIMENT_ID;//配料编号
                    zYCondimentStandardoOne.CONDIMENT_NAME = zYCondimentStandardList[x].CONDIMENT_NAME;  //配料名称
                    zYCondimentStandardoOne.UNIT = zYCondimentStandardList[x].UNIT;   //配料基础标量单位
                    zYCondimentStandardoOne.BZ_QUANTITY = zYCondimentStandardList[x].BZ_QUANTITY;  //同类型同斤范围基础标准数量
                    // A positive ljNum scales the per-unit quantity, e.g. USER_QUANTITY 1.5 with
                    // ljNum 3 gives 4.50; otherwise the stored quantity is kept unscaled.
                    if (ljNum > 0)
                    {
                        // Formatting with F2 and parsing back rounds to two decimals; the round
                        // trip goes through the current culture's number format.
                        zYCondimentStandardoOne.USER_QUANTITY = Convert.ToDecimal((zYCondimentStandardList[x].USER_QUANTITY * ljNum).ToString("F2"));  //用户自定义数量
                    }
                    else
                    {
                        zYCondimentStandardoOne.USER_QUANTITY = Convert.ToDecimal((zYCondimentStandardList[x].USER_QUANTITY).ToString("F2"));  //用户自定义数量
                    }
                    zYCondimentStandardoOne.USER_UNIT = zYCondimentStandardList[x].USER_UNIT;  //用户自定义单位
                    zYCondimentStandardoOne.USER_ORDER = zYCondimentStandardList[x].USER_ORDER;  //排序
                    // Results go into the shared static list, so each call appends and the caller
                    // must clear it between products.
                    zYCondimentStandardsList.Add(zYCondimentStandardoOne);
                }
            }
        }

        public static Dictionary<string, object> OnLinePrintTakeOutDeliverTicketTemp(
            List<OnLineTakeOutOrder> orderList,
            List<OnLineTakeOutOrderItemInfo> itemInfoList,
            List<OnLineTakeOutOrderDiscountInfo> discountInfoList,
            List<OnLineTakeOutOrderAmountInfo> amountInfoList,
            string sumMoney, string receivedMoney, string manualTakeOrdersStatus, string printSmallTicket, string barCode)
        {
            try
            {
                // These two print settings mean no courier copy is wanted, so null is returned
                // before anything is built or printed.
                if (printSmallTicket.Contains("只打印客户联") || printSmallTicket.Contains("不打印外卖单"))
                {
                    return null;
                }

                Dictionary<string, Object> printCont = new Dictionary<string, Object>();
                // Order details come only from the first element; an empty orderList throws here
                // and the catch returns null.
                string platType = orderList[0].platformType;
                string storeName = UserLoginModel.STORE_NAME;
                string waimaiNum = orderList[0].orderIndex;
                string deliverTime = orderList[0].ptime;
                string createTime = orderList[0].ctime;
                string memo = orderList[0].remark;
                string collectStoreBrand = "";
                string buyerName = orderList[0].userName;
                string buyerMobile = orderList[0].userMobil;
                string buyerTele = orderList[0].userTelephone;
                string buyerAddress = orderList[0].userAddress;
                string payType = "在线支付";
                string takeOrderType = "";
                string invoiceTitle = orderList[0].invoiceTitle;
                string invoiceTaxpayerId = orderList[0].invoiceTaxpayerId;
                string tableNum = orderList[0].tableNum;
                string ptime = orderList[0].ptime;
                string onlineOrderId = orderList[0].id;
                string isPhf = orderList[0].isPhf.ToString();
                StringBuilder brandStr = new StringBuilder();
                // collectStoreBrand is always empty at this point, so this block never adds a
                // line.
                if (!string.IsNullOrEmpty(collectStoreBrand))
                {
                    collectStoreBrand = "收藏门店:" + collectStoreBrand;
                    brandStr.Append("  " + collectStoreBrand + "\r\n");
                }

                if (string.IsNullOrEmpty(memo))
                {
                    memo = "备注:\r\n";
                    brandStr.Append("  " + memo + "\r\n");
                }
                else
                {
                    memo = "备注:" + memo;
                    // Long text is cut into 10-character lines by ceiling division, e.g. a
                    // 23-character memo prints as 10, 10 and 3 characters.
                    int sum = memo.Length / 10;

                    if (memo.Length % 10 > 0)
                    {
                        sum += 1;
                    }

                    for (int i = 0; i < sum; i++)
                    {
                        // The memo keeps its own line breaks, unlike the invoice title and
                        // taxpayer ID, which are stripped before splitting.
                        brandStr.Append("  " + new string(memo.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                if (string.IsNullOrEmpty(invoiceTitle))
                {
                }
                else
                {
                    invoiceTitle = "发票:" + invoiceTitle;
                    invoiceTitle = Regex.Replace(invoiceTitle, @"[\r\n]", "");
                    int sum = invoiceTitle.Length / 10;

                    if (invoiceTitle.Length % 10 > 0)
                    {
                        sum += 1;
                    }

                    for (int i = 0; i < sum; i++)
                    {
                        brandStr.Append("  " + new string(invoiceTitle.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }
                if (string.IsNullOrEmpty(invoiceTaxpayerId))
                {
                }
                else
                {
                    invoiceTaxpayerId = "税号:" + invoiceTaxpayerId;
                    invoiceTaxpayerId = Regex.Replace(invoiceTaxpayerId, @"[\r\n]", "");
                    int sum = invoiceTaxpayerId.Length / 10;

                    if (invoiceTaxpayerId.Length % 10 > 0)
                    {
                        sum += 1;
                    }

                    for (int i = 0; i < sum; i++)
                    {
                        brandStr.Append("  " + new string(invoiceTaxpayerId.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }

                var printHeader = new List<string>();
                // These brands print the order number and platform in a single header line; all
                // other brands get a separate heading and platform-specific lines.
                if (brandName == "LF" || brandName == "CX" || brandName == "ABX")
                {
                    printHeader.Add("  #" + waimaiNum + platType + "  给配送" + "\r\n");
                    logger.Debug("在线打印给配送打印外卖序列号:" + waimaiNum + "在线打印给配送打印外卖平台:" + platType);
                    printHeader.Add("  ------------------------------" + "\r\n");
                }
                else
                {
                    printHeader.Add("  给配送");
                    printHeader.Add("  ------------------------------" + "\r\n");
                    if (platType == "口碑")
                    {
                        printHeader.Add("  **  #" + waimaiNum + platType + "点餐**" + "\r\n");
                    }
                    else if (takeOrderType != null && takeOrderType != "")
                    {
                        if (takeOrderType == "ZITI")
                        {
                            // These header lines go straight to the printer through
                            // PrintTextByPaperWidth instead of printHeader, so they print before
                            // the returned content.
                            PrintTextByPaperWidth("  **  #" + waimaiNum + platType + "堂食**" + "\r\n", 40, 60);
                            PrintTextByPaperWidth("  台号:" + tableNum + "\r\n", 40, 60);
                        }
                        else if (takeOrderType == "WAIDAI")
                        {
                            PrintTextByPaperWidth("  **  #" + waimaiNum + platType + "自提**" + "\r\n", 40, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  **  #" + waimaiNum + platType + "**" + "\r\n", 40, 60);
                        }
                    }
                    else
                    {
                        if (isPhf == "1")
                        {
                            PrintTextByPaperWidth("  **  #" + waimaiNum + platType + "外卖**" + "拼好饭" + "\r\n", 40, 60);
                        }
                        else
                        {
                            PrintTextByPaperWidth("  #" + waimaiNum + platType + "\r\n", 40, 60);
                        }
                    }
                }

                printHeader.Add("     *" + storeName + "*" + "\r\n");

                printHeader.Add("   " + "\r\n");

                // An empty pickup time means the order is wanted as soon as possible.
                if (string.IsNullOrEmpty(deliverTime))
                {
                    printHeader.Add("  期望立即送达！" + "\r\n");
                    printHeader.Add("\r\n");
                }
                else
                {
                    printHeader.Add("  期望于" + "\r\n");
                    printHeader.Add("    " + deliverTime + "\r\n");
                    printHeader.Add("                 送达" + "\r\n");
                }
                printHeader.Add("  ------------------------------" + "\r\n");
                printHeader.Add("  下单时间:" + createTime + "\r\n");
                printHeader.Add("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
                printHeader.Add("  打印模式:手动接单打印小票" + "\r\n");
                printHeader.Add("  ------------------------------" + "\r\n");
                printHeader.Add(brandStr.ToString());
                printCont.Add("printHeader", printHeader);

                StringBuilder buyerInfo = new StringBuilder();
                buyerInfo.Append("  ----------------------" + "\r\n");
                // Line breaks are removed before the address is cut into 13-character lines; a
                // null address throws here.
                buyerAddress = Regex.Replace(buyerAddress, @"[\n\r]", "");
                if (buyerAddress.Length > 13)
                {
                    // Cuts off full 13-character lines while more than 13 remain, e.g. 30
                    // characters print as 13, 13 and 4; the rest is printed below.
                    for (; buyerAddress.Length > 13; buyerAddress = buyerAddress.Substring(13))
                    {
                        buyerInfo.Append("  " + buyerAddress.Substring(0, 13) + "\r\n");
                    }
                }
                if (buyerAddress.Length > 0)
                {
                    buyerInfo.Append("  " + buyerAddress + "\r\n");
                }
                buyerInfo.Append("  " + buyerMobile + "\r\n");
                buyerInfo.Append("  " + buyerTele + "\r\n");
                buyerInfo.Append("  " + buyerName + "\r\n");
                buyerInfo.Append("  ----------------------" + "\r\n");
                printCont.Add("buyerString", buyerInfo.ToString());

                StringBuilder itemsHeader = new StringBuilder();
                itemsHeader.Append("  ------------------------------" + "\r\n");
                itemsHeader.Append("      品名    数量/重量      金额  " + "\r\n");
                itemsHeader.Append("  ------------------------------" + "\r\n");
                printCont.Add("itemHeader", itemsHeader.ToString());

                StringBuilder itemsBody = new StringBuilder();
                foreach (OnLineTakeOutOrderItemInfo item in itemInfoList)
                {
                    string itemName = item.itemName;
                    string unit = item.unit;

                    // Item names wrap every 10 characters; the unit goes only on the last piece of
                    // the name.
                    if (itemName.Length > 10)
                    {
                        for (; itemName.Length > 10; itemName = itemName.Substring(10))
                        {
                            itemsBody.Append("  " + itemName.Substring(0, 10) + "\r\n");
                        }
                    }
                    if (itemName.Length > 0)
                    {
                        itemsBody.Append("  " + itemName + "  " + unit + "\r\n");
                        itemsBody.Append("               ");
                    }
                    string quantity = StringUtil.toString(item.quantity);
                    // Quantity is right-aligned to 6 characters before its '*' marker; longer
                    // values push the price column to the right.
                    if (quantity.Length < 6)
                    {
                        for (int i = 0; i < 6 - quantity.Length; i++)
                        {
                            itemsBody.Append(" ");
                        }
                        itemsBody.Append("*").Append(quantity);
                    }
                    else
                    {
                        itemsBody.Append("*").Append(quantity);
                    }
                    itemsBody.Append("   ");
                    // The line amount is price times quantity, e.g. 12.5 × 2 gives "25.00",
                    // right-aligned in 8 characters.
                    string price = (Convert.ToDouble(item.price) * Convert.ToDouble(item.quantity)).ToString("F2");
                    if (price.Length < 8)
                    {
                        for (int i = 0; i < 8 - price.Length; i++)
                        {
                            itemsBody.Append(" ");
                        }
                        itemsBody.Append(price);
                    }
                    else
                    {
                        itemsBody.Append(price);
                    }
                    itemsBody.Append(" " + "\r\n");

                    // Items of type 1 carry a JSON array in details whose entries are printed
                    // indented under the item with the same column layout.
                    if (item.itemType.ToString() == "1")//如果是可配菜的情况下,获取最终加工菜品的名称.
                    {
                        List<JObject> configItemsObject = JsonConvert.DeserializeObject<List<JObject>>(item.details.ToString());
                        foreach (JObject configItems in configItemsObject)
                        {
                            // Each detail entry must have skuName, unit, quantity and price; a
                            // missing key throws and the whole ticket falls into the catch.
                            itemName = configItems["skuName"].ToString();
                            unit = configItems["unit"].ToString();
                            if (itemName.Length > 10)
                            {
                                for (; itemName.Length > 10; itemName = itemName.Substring(10))
                                {
                                    itemsBody.Append("    " + itemName.Substring(0, 10) + "\r\n");
                                }
                            }
                            if (itemName.Length > 0)
                            {
                                itemsBody.Append("    " + itemName + "  " + unit + "\r\n");
                                itemsBody.Append("               ");
                            }
                            quantity = StringUtil.toString(configItems["quantity"].ToString());
                            if (quantity.Length < 6)
                            {
                                for (int i = 0; i < 6 - quantity.Length; i++)
                                {
                                    itemsBody.Append(" ");
                                }
                                itemsBody.Append("*").Append(quantity);
                            }
                            else
                            {
                                itemsBody.Append("*").Append(quantity);
                            }
                            itemsBody.Append("   ");
                            price = (Convert.ToDouble(configItems["price"].ToString()) * Convert.ToDouble(configItems["quantity"].ToString())).ToString("F2");
                            if (price.Length < 8)
                            {
                                for (int i = 0; i < 8 - price.Length; i++)
                                {
                                    itemsBody.Append(" ");
                                }
                                itemsBody.Append(price);
                            }
                            else
                            {
                                itemsBody.Append(price);
                            }
                            itemsBody.Append(" " + "\r\n");
                        }
                    }
                }
                printCont.Add("itemBody", itemsBody.ToString());

                StringBuilder otherString = new StringBuilder();
                otherString.Append("  --------------其它------------" + "\r\n");

                // The delivery fee line is skipped when the fee is empty or exactly the text "0";
                // a value such as "0.00" still prints.
                if (UtilValidate.isNotEmpty(amountInfoList[0].deliveryFee) && !"0".Equals(amountInfoList[0].deliveryFee))
                {
                    otherString.Append("  配送费                " + StringUtil.toString(amountInfoList[0].deliveryFee).PadLeft(10, ' ') + "\r\n");
                }
                if (UtilValidate.isNotEmpty(discountInfoList))
                {
                    foreach (OnLineTakeOutOrderDiscountInfo discount in discountInfoList)
                    {
                        string discountName = discount.discountName;
                        string discountVal = discount.amount + "  ";
                        // Names up to 15 characters print in one bracket; longer names up to 40
                        // break after the first 10 characters.
                        if (!(discountName.Length > 15))
                        {
                            otherString.Append("[" + StringUtil.toString(discountName) + "]");

                        }
                        else if (discountName.Length > 15 && discountName.Length <= 30)
                        {
                            string a = discountName;
                            string b = a.Substring(0, 10);
                            string c = discountName.Substring(10, discountName.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(b) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(c) + "]");
                        }
                        else if (discountName.Length > 30 && discountName.Length <= 40)
                        {
                            string a = discountName;
                            string b = a.Substring(0, 10);
                            string c = discountName.Substring(10, discountName.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(b) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(c) + "]" + "\r\n");
                        }
                        else
                        {
                            otherString.Append("[" + StringUtil.toString(discountName) + "]" + "\r\n");
                        }
                        otherString.Append(StringUtil.toString(discountVal).PadLeft(5, ' ') + "\r\n");
                    }
                }
                // amountInfoList must hold at least one element; it supplies delivery fee,
                // discount total and amount paid.
                otherString.Append("  优惠合计:               " + amountInfoList[0].discountAmount + "\r\n");
                otherString.Append("  *******************************" + "\r\n");
                printCont.Add("otherString", otherString.ToString());

                StringBuilder payInfo = new StringBuilder();
                string tempPriceStr = "商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
                // The goods price is right-aligned to 22 characters by padding in front.
                if (tempPriceStr.Length < 22)
                {
                    for (int i = 0; i < 22 - tempPriceStr.Length; i++)
                    {
                        payInfo.Append(" ");
                    }
                }
                payInfo.Append(tempPriceStr + "\r\n");
                StringBuilder tempActualAmount = new StringBuilder("(" + payType + ")" + StringUtil.toString(amountInfoList[0].actualAmount));
                // The padding is worked out from the payment text without the "元" suffix, aligning
                // it to 16 characters.
                if (tempActualAmount.Length < 16)
                {
                    for (int i = 0; i < 16 - tempActualAmount.Length; i++)
                    {
                        payInfo.Append(" ");
                    }
                }

                payInfo.Append("(" + payType + ")");
                payInfo.Append(StringUtil.toString(amountInfoList[0].actualAmount) + "元" + "\r\n");
                payInfo.Append(" " + "\r\n");
                payInfo.Append(" " + "\r\n");

                // The barcode is printed only when requested and both DLL version strings match
                // one of the listed values.
                if (barCode == "打印")
                {
                    if (!string.IsNullOrEmpty(AttrationItem.cDllVersion) && !string.IsNullOrEmpty(AttrationItem.posDllVersion))
                    {
                        if (AttrationItem.cDllVersion == AttrationItem.posDllVersion
                            && (AttrationItem.posDllVersion == "1.0.1.42" || AttrationItem.posDllVersion == "1.0.1.42_REL"
                            || AttrationItem.posDllVersion == "2.0.1.1" || AttrationItem.posDllVersion == "2.0.1.1_REL"
                            || AttrationItem.posDllVersion == "3, 0, 0, 22" || AttrationItem.posDllVersion == "3, 0, 0, 22_REL"
                            || AttrationItem.posDllVersion == "1.0.0.2" || AttrationItem.posDllVersion == "1.0.0.2_REL"
                            || AttrationItem.posDllVersion == "10.20.6.9" || AttrationItem.posDllVersion == "10.20.6.9_REL"
                            || AttrationItem.posDllVersion == "1.0.1.41" || AttrationItem.posDllVersion == "1.0.1.41_REL")
                            )
                        {
                            payInfo.Append(" " + "\r\n");
                            // Text gathered so far is printed before the barcode so the barcode
                            // comes out beneath the payment lines.
                            PrintTextByPaperWidth(payInfo.ToString(), 24, 60);
                            doNotPrintTakeBarCode("zy\\TAKE", orderList[0].id.ToString());
                            payInfo.Append(" " + "\r\n");
                            payInfo.Append("  " + orderList[0].id.ToString());
                        }
                    }
                }

                printCont.Add("payString", payInfo.ToString());

                // The printer is started only after every section is built, so an exception above
                // stops anything from reaching BeginPrint.
                BeginPrint(8);

                // Display platform names are mapped to short codes by substring before being
                // passed on; unmatched names pass unchanged.
                if (platType.Contains("饿了么")) { platType = "eleme"; }
                else if (platType.Contains("美团")) { platType = "meituan"; }
                else if (platType.Contains("小程序")) { platType = "qimai"; }
                else if (platType.Contains("京东")) { platType = "jdhome"; }
                else if (platType.Contains("抖音")) { platType = "douyin"; }

                OnLinePrintWaiMai(orderList[0].id.ToString(), platType, orderList[0].ctime, orderList[0].ptime);

                return printCont;
            }
            catch (Exception e)
            {
                // Any failure is logged and null returned, the same result as a ticket that was
                // not wanted.
                logger.Error("PrintTicket printTakeOutDeliverTicketTemp catch:" + e.ToString());
                return null;
            }

        }

    }
}
