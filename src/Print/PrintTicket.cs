/*
 * Builds one customer sales receipt as plain text from static state shared across the partial
 * PrintTicket class, such as itemList, payList, party, serialNum, language and the money totals,
 * and sends it to the printer. Header lines go through PrintTextByPaperWidth straight away, while
 * the body collects in one StringBuilder that is written out at the end, followed by doPrint and
 * BeginPrint(8). Two local database reads shape the text: PRINT_NUM from ORDER_HEADER separates a
 * first print from a reprint, and ORDER_DISCOUNT rows give the discount breakdown. Language "2"
 * adds English lines beside or below most Chinese lines, and language "3" passes the finished text
 * through SCtoTC. Any exception is caught, logged and reported in a dialog, with isPrint set to
 * false.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using PosCommons.CommonMethod;
using PosCommons.Database.BLL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.UserModel;
using PosCommons.Moudule;
using NLog;
using PosCommons.UI;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace PosCommons.Print
{
    /// <summary>
    /// 打印单张小票方法类
    /// </summary>
    public partial class PrintTicket
    {
        /// <summary>
        /// 打印单张小票
        /// </summary>
        public static void printTicket()
        {
            try
            {
                // getPosLanguage runs before any read of the language field below, so it has to
                // stay first; every later language branch compares against the value present after
                // this call.
                getPosLanguage();
                // Missing login and print-parameter values are replaced with defaults here, so
                // later concatenations and "0" comparisons never see null. The flag fields default
                // to "0", which selects the layouts guarded by == "0" below: plain sale lines, and
                // totals built from received and change money.
                cashierId = UserLoginModel.USER_LOGIN_ID == null ? "" : UserLoginModel.USER_LOGIN_ID;
                phoneNum = UserLoginModel.PRINT_TEL == null ? "" : UserLoginModel.PRINT_TEL;
                isPrintMaling = isPrintParameter.isPrintMaling == null ? "0" : isPrintParameter.isPrintMaling;

                isPrintDiscount = isPrintParameter.isPrintDiscount == null ? "0" : isPrintParameter.isPrintDiscount;
                isPrintRound = isPrintParameter.isPrintRound == null ? "0" : isPrintParameter.isPrintRound;
                isPrintSale = isPrintParameter.isPrintSale == null ? "0" : isPrintParameter.isPrintSale;

                // getPrintMessage fills printAdMessage, printTitle and printAdMessage1 through ref
                // arguments for storeId. When the returned flag is "F", the advertisement is
                // emptied and the title is set to a fixed welcome text, while printAdMessage1
                // keeps whatever the call left in it.
                var returnModel = DbBLL.getPrintMessage(storeId, ref printAdMessage, ref printTitle, ref printAdMessage1);
                if (returnModel.flag == "F")
                {
                    printAdMessage = "";
                    printTitle = "欢迎光临紫燕食品";
                }
                // A blank or whitespace-only title from the database falls back to the same fixed
                // welcome text, so the header line at the top is never empty.
                if (string.IsNullOrEmpty(printTitle.Trim()))
                {
                    printTitle = "欢迎光临紫燕食品";
                }

                // printAdMessage2 is a fixed notice that is printed near the footer only when
                // SystemCommon.flCode is neither "15" nor "13". printAdMessage3 stays empty unless
                // the store-name check below fills it.
                string printAdMessage2 = "散装鲜卤食品,购买后请冷藏保存,尽快食用!";
                string printAdMessage3 = "";

                // When productStoreName contains this substring, the advertisement text is
                // replaced with a shorter notice and a multi-line slogan is set, which prints just
                // under the title. Any other store prints no slogan.
                if (productStoreName.IndexOf("椒言椒语") > -1)
                {
                    printAdMessage = "散装鲜卤食品,购买后请尽快食用!";
                    printAdMessage3 = "  他们去征服世界，  \r\n  我只想征服你的胃和心。\r\n -------------------------------- \r\n";
                }

                StringBuilder sb = new StringBuilder();

                // The title and the optional slogan go straight to PrintTextByPaperWidth with
                // their own size argument (24 for the title, 32 for the slogan), ahead of the
                // StringBuilder body, so they always come out above the store name.
                string PaymentHeadS = "        " + printTitle + "      " + "\r\n";//小票头     
                PrintTextByPaperWidth(" " + "\r\n" + PaymentHeadS, 24, 60);
                if (!printAdMessage3.Equals(""))
                {
                    PrintTextByPaperWidth(" " + "\r\n" + printAdMessage3, 32, 60);
                }
                sb.Append("  " + productStoreName + "\r\n");

                //取得取餐号
                if (isPrintParameter.tbPrintName != "不打印" && isPrintParameter.tbPrintName != "1")
                {
                    // Reached only when tbPrintName is neither "不打印" nor "1". The pickup number is
                    // sent on its own with size argument 48 rather than the 24 used for the body,
                    // so it stands apart from the collected text.
                    if (language == "2")
                    {
                        PrintTextByPaperWidth(" Pickup number:" + serialNo.ToString() + "\r\n", 48, 60);
                    }
                    else
                    {
                        PrintTextByPaperWidth(" 取餐号:" + serialNo.ToString() + "\r\n", 48, 60);
                    }
                }
                // Each language check is an exact string compare. Any value other than "2" gives
                // Chinese-only labels, and that includes "3", whose text is converted only at the
                // very end.
                if (language == "2")
                {
                    sb.Append("  Service:" + cashierId + "          Pos:" + scaleId + "\r\n");//收银员
                }
                else
                {
                    sb.Append("  收银员:" + cashierId + "          秤号:" + scaleId + "\r\n");//收银员
                }
                if (language == "2")
                {
                    sb.Append("  Order No:" + serialNum + "\r\n");//流水号
                }
                else
                {
                    sb.Append("  流水号:" + serialNum + "\r\n");//流水号
                }
                // The print time is built by hand as year-month-day with no zero padding on month
                // or day, followed by the long time string of the current culture. The same string
                // is reused in the seasoning slips and in the operation log at the end.
                string time = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + " " + DateTime.Now.ToLongTimeString();
                if (language == "2")
                {
                    sb.Append("  Print Time:" + time + "\r\n");//打印时间
                }
                else
                {
                    sb.Append("  打印时间:" + time + "\r\n");//打印时间
                }
                //取得总和
                string sumMon = Convert.ToDouble(sumMoney).ToString("F2");

                //电商平台订单
                int printNum = 0;
                // Single quotes in serialNum are doubled so the order id stays inside the SQL
                // literal. A null serialNum becomes an empty id, which finds no row and leaves
                // drPrint null. dtPrint is reused later for the discount query.
                string sqlPrint = @"SELECT PRINT_NUM FROM ORDER_HEADER WHERE ORDER_ID = '" + (serialNum ?? "").Replace("'", "''") + "'";
                PosCommons.Database.DataBase dtPrint = new PosCommons.Database.DataBase();
                DataRow drPrint = dtPrint.GetDataRow(sqlPrint);
                // The prize section is printed only on a first print: when there is no
                // ORDER_HEADER row, when PRINT_NUM is an empty string, or when it equals 1. The
                // "0" prefix turns an empty or DBNull value into "0". A stored "3" becomes "03",
                // which parses as 3, so that reprint skips the section.
                if (!(drPrint != null && !"".Equals(drPrint["PRINT_NUM"])) || Convert.ToInt32("0" + drPrint["PRINT_NUM"]?.ToString()) == 1)
                {
                    //抽奖活动，商品小票不打印券码　beginning 
                    //抽奖活动信息
                    if (itemsDic != null && itemsDic.Count > 0)
                    {
                        // When cDllVersion and posDllVersion are both set, equal to each other,
                        // and one of the listed version strings, the text collected so far is
                        // flushed. It is printed, doNotPrintBarCode is called with serialNum with
                        // every "SA" removed, and the builder is cleared so those lines are not
                        // printed again at the end. Other versions keep the text in the builder
                        // and print it with the rest.
                        if (!string.IsNullOrEmpty(AttrationItem.cDllVersion) && !string.IsNullOrEmpty(AttrationItem.posDllVersion) &&
                         AttrationItem.cDllVersion == AttrationItem.posDllVersion && (AttrationItem.posDllVersion == "1.0.1.42" || AttrationItem.posDllVersion == "1.0.1.42_REL" || AttrationItem.posDllVersion == "2.0.1.1" || AttrationItem.posDllVersion == "2.0.1.1_REL"
                         || AttrationItem.posDllVersion == "3, 0, 0, 22" || AttrationItem.posDllVersion == "3, 0, 0, 22_REL" || AttrationItem.posDllVersion == "1.0.0.2" || AttrationItem.posDllVersion == "1.0.0.2_REL" || AttrationItem.posDllVersion == "10.20.6.9" || AttrationItem.posDllVersion == "10.20.6.9_REL"
                         || AttrationItem.posDllVersion == "1.0.1.41" || AttrationItem.posDllVersion == "1.0.1.41_REL"))
                        {
                            sb.Append(" " + "\r\n");
                            PrintTextByPaperWidth(sb.ToString(), 24, 60);
                            doPrint(0, "");
                            doNotPrintBarCode("zy\\CRM", serialNum.Replace("SA", ""));
                            sb.Clear();
                        }
                        // The prize block reads itemsDic["awardsName"] and
                        // itemsDic["exchangeDeadline"] directly. A non-empty itemsDic without
                        // either key throws KeyNotFoundException, which lands in the catch block
                        // before the body is printed.
                        sb.Append(" " + "\r\n");
                        sb.Append("  -------------兑奖区-------------" + "\r\n");
                        sb.Append(" " + "\r\n");
                        sb.Append("  兑 奖 码：");
                        sb.Append(itemsDic["awardsName"]);
                        sb.Append("\r\n");
                        sb.Append("  截止日期：");
                        sb.Append(itemsDic["exchangeDeadline"]);
                        sb.Append("\r\n");
                        sb.Append(" " + "\r\n");
                    }
                }

                //抽奖活动，商品小票不打印券码　end

                if (isPrintDiscount == "0")
                {
                    sb.Append("  --------------销售--------------" + "\r\n");//销售
                    if (language == "2")
                    {
                        sb.Append("  --------------Sale--------------" + "\r\n");//销售
                    }
                    sb.Append("  品名          编码       " + "\r\n");//品名编码
                    if (language == "2")
                    {
                        sb.Append("  Name          Code       " + "\r\n");//品名编码
                    }
                    sb.Append("      单价    数量/重量      金额  " + "\r\n");//单价数量
                    if (language == "2")
                    {
                        sb.Append("   Unit Price    Qty      Amount  " + "\r\n");//单价数量
                    }
                    sb.Append("  --------------------------------" + "\r\n");//销售
                    for (int i = 0; i < itemList.Count; i++)//销售详单
                    {
                        sb.Append("  " + itemList[i].productName);
                        string productOriginalName = String.Empty;

                        // A name shorter than six characters gets two spaces per missing
                        // character, sized for double-width Chinese glyphs, so the product code
                        // starts at the same column. For example, a three-character name gets
                        // three pairs of spaces. productOriginalName is always empty here and adds
                        // nothing to the count.
                        if (itemList[i].productName.Length + productOriginalName.Length < 6)
                        {
                            for (int j = 0; j < 6 - itemList[i].productName.Length - productOriginalName.Length; j++)
                            {
                                sb.Append("  ");
                            }
                        }
                        sb.Append("  " + itemList[i].productId + "\r\n");
                        sb.Append(" ");
                        // Numeric columns are right-aligned to eight characters with leading
                        // spaces. A price of 12.5 formats as "12.50" and gets three spaces. Values
                        // of eight characters or more are appended unpadded and push the rest of
                        // the line to the right.
                        string price = itemList[i].unitPrice.ToString("F2");
                        if (price.Length < 8)
                        {
                            for (int k = 0; k < 8 - price.Length; k++)
                            {
                                sb.Append(" ");
                            }
                            sb.Append(price);
                        }
                        else
                        {
                            sb.Append(price);
                        }
                        // In Chinese-only mode, price, quantity and amount share one line. With
                        // language "2", the English name lines are appended after the price, so
                        // quantity and amount move to the line after them.
                        if (language == "2")
                        {
                            if (itemList[i].otherName != null)
                            {
                                if (itemList[i].otherName.Length > 30)
                                {
                                    // An English name longer than 30 characters is written in
                                    // 30-character slices. Each pass overwrites the item's
                                    // otherName with the remaining tail, so after printing, the
                                    // SaleItem in itemList keeps only the last slice. For example,
                                    // a 65-character name prints as 30, 30 and 5 characters.
                                    while (itemList[i].otherName.Length > 30)
                                    {
                                        sb.Append("  " + itemList[i].otherName.Substring(0, 30) + "\r\n");
                                        itemList[i].otherName = itemList[i].otherName.Substring(30);
                                    }
                                }
                                if (itemList[i].otherName.Length > 0)
                                {
                                    sb.Append("  " + itemList[i].otherName + "\r\n");//英文
                                }
                            }
                        }

                        sb.Append(" ");
                        // Quantities use three decimals, so 1.25 prints as "1.250". A
                        // single-character unit name gets two trailing spaces (plus the
                        // abbreviation in the English layout), so short units take about the width
                        // of two-character ones.
                        string sNum = itemList[i].saleNum.ToString("F3");
                        string saleUnitName = itemList[i].saleUnitName;
                        string ab = itemList[i].abbreviation;
                        if (language == "2")
                        {
                            if (saleUnitName.Length == 1)
                            {
                                saleUnitName = saleUnitName + " " + ab + "  ";
                            }
                            if (sNum.Length < 8)
                            {
                                for (int k = 0; k < 8 - sNum.Length; k++)
                                {
                                    sb.Append(" ");
                                }
                                sb.Append(sNum + " " + saleUnitName + " " + ab);
                            }
                            else
                            {
                                sb.Append(sNum + " " + saleUnitName + " " + ab);
                            }
                        }
                        else
                        {
                            if (saleUnitName.Length == 1)
                            {
                                saleUnitName = saleUnitName + "  ";
                            }
                            if (sNum.Length < 8)
                            {
                                for (int k = 0; k < 8 - sNum.Length; k++)
                                {
                                    sb.Append(" ");
                                }
                                sb.Append(sNum + " " + saleUnitName);
                            }
                            else
                            {
                                sb.Append(sNum + " " + saleUnitName);
                            }
                        }
                        sb.Append(" ");
                        // In this layout the amount column shows realPay. The discount layout
                        // shows shouldPay minus malingAmount instead.
                        string realAmo = Convert.ToDouble(itemList[i].realPay).ToString("F2");
                        if (realAmo.Length < 8)
                        {
                            for (int k = 0; k < 8 - realAmo.Length; k++)
                            {
                                sb.Append(" ");
                            }
                            sb.Append(realAmo + "\r\n");
                        }
                        else
                        {
                            sb.Append(realAmo + "\r\n");
                        }
                        // A non-zero proTare adds a line with the removed tare weight to three
                        // decimals, plus an English copy for language "2".
                        if (itemList[i].proTare != 0)
                        {
                            sb.Append("  已去皮重(kg)" + itemList[i].proTare.ToString("F3") + "\r\n");
                            if (language == "2")
                            {
                                sb.Append("  Tare removed(kg)" + itemList[i].proTare.ToString("F3") + "\r\n");
                            }
                        }
                    }
                    sb.Append("  --------------------------------" + "\r\n");//销售
                }
                else
                {
                    sb.Append("  --------------销售--------------" + "\r\n");//销售
                    if (language == "2")
                    {
                        sb.Append("  --------------Sale--------------" + "\r\n");//销售
                    }
                    sb.Append("  品名         编码          单价" + "\r\n");//品名编码
                    if (language == "2")
                    {
                        sb.Append("  Name        Code     Unit Price" + "\r\n");//品名编码
                    }
                    sb.Append("  数量/重量    金额          优惠" + "\r\n");//单价 数量
                    if (language == "2")
                    {
                        sb.Append("  Qty         Amount     Discount" + "\r\n");//单价 数量
                    }
                    sb.Append("  --------------------------------" + "\r\n");//销售
                    printNum = 0;
                    for (int i = 0; i < itemList.Count; i++)//销售详单
                    {
                        sb.Append("  " + itemList[i].productName);
                        string productOriginalName = String.Empty;

                        if (itemList[i].productName.Length + productOriginalName.Length < 6)
                        {
                            for (int j = 0; j < 6 - itemList[i].productName.Length - productOriginalName.Length; j++)
                            {
                                sb.Append("  ");
                            }
                        }
                        // Here the code and the unit price share the line after the name. The
                        // price is right-aligned to ten characters rather than eight, so "8.00"
                        // gets six leading spaces.
                        sb.Append(" " + itemList[i].productId);
                        string price = itemList[i].unitPrice.ToString("F2");
                        if (price.Length < 10)
                        {
                            for (int k = 0; k < 10 - price.Length; k++)
                            {
                                sb.Append(" ");
                            }
                            sb.Append(price + "\r\n");
                        }
                        else
                        {
                            sb.Append(price + "\r\n");
                        }

                        if (language == "2")
                        {
                            if (itemList[i].otherName != null)
                            {
                                if (itemList[i].otherName.Length > 30)
                                {
                                    while (itemList[i].otherName.Length > 30)
                                    {
                                        sb.Append("  " + itemList[i].otherName.Substring(0, 30) + "\r\n");
                                        itemList[i].otherName = itemList[i].otherName.Substring(30);
                                    }
                                }
                                if (itemList[i].otherName.Length > 0)
                                {
                                    sb.Append("  " + itemList[i].otherName + "\r\n");//英文
                                }
                            }
                        }

                        string sNum = itemList[i].saleNum.ToString("F3");
                        string saleUnitName = itemList[i].saleUnitName;
                        string abbreviation = itemList[i].abbreviation;
                        if (language == "2")
                        {
                            if (saleUnitName.Length == 1)
                            {
                                saleUnitName = saleUnitName + " " + abbreviation + "  ";
                            }
                            if (sNum.Length < 8)
                            {
                                for (int k = 0; k < 8 - sNum.Length; k++)
                                {
                                    sb.Append(" ");
                                }

                                sb.Append(sNum + " " + saleUnitName + " " + abbreviation);
                            }
                            else
                            {
                                sb.Append(sNum + " " + saleUnitName + " " + abbreviation);
                            }
                        }
                        else
                        {
                            if (saleUnitName.Length == 1)
                            {
                                saleUnitName = saleUnitName + "  ";
                            }
                            if (sNum.Length < 8)
                            {
                                for (int k = 0; k < 8 - sNum.Length; k++)
                                {
                                    sb.Append(" ");
                                }
                                sb.Append(sNum + " " + saleUnitName);
                            }
                            else
                            {
                                sb.Append(sNum + " " + saleUnitName);
                            }
                        }

                        sb.Append(" ");
                        // The amount column is shouldPay less malingAmount. For example, 25.37
                        // with 0.37 of maling prints "25.00".
                        string realAmo = (itemList[i].shouldPay - itemList[i].malingAmount).ToString("F2");
                        if (realAmo.Length < 8)
                        {
                            for (int k = 0; k < 8 - realAmo.Length; k++)
                            {
                                sb.Append(" ");
                            }
                            sb.Append(realAmo);
                        }
                        else
                        {
                            sb.Append(realAmo);
                        }

                        sb.Append(" ");
                        string zhe = "";
                        //优惠计算
                        decimal attrDiscount = string.IsNullOrEmpty(itemList[i].attrName1) ? 0 : Convert.ToDecimal(itemList[i].attrName1);
                        if (itemList[i].discountAmount != 0 || attrDiscount != 0)
                            zhe = "-" + (itemList[i].discountAmount + attrDiscount).ToString("F2");
                        else
                            zhe = (itemList[i].discountAmount + attrDiscount).ToString("F2");
                        if (zhe.Length < 8)
                        {
                            for (int k = 0; k < 8 - zhe.Length; k++)
                            {
                                sb.Append(" ");
                            }
                            sb.Append(zhe + "\r\n");
                        }
                        else
                        {
                            sb.Append(zhe + "\r\n");
                        }
                        if (itemList[i].proTare != 0)
                        {
                            sb.Append("  已去皮重(kg)" + itemList[i].proTare.ToString("F3") + "\r\n");
                            if (language == "2")
                            {
                                sb.Append("  Tare removed(kg)" + itemList[i].proTare.ToString("F3") + "\r\n");
                            }
                        }
                    }
                    sb.Append("  --------------------------------" + "\r\n");//销售
                }


                // isPrintSale picks the totals block. "0" prints the subtotal from sumMoney, then
                // received money and change from changeMoney. Any other value prints the subtotal
                // from shouldPayMoney, an optional discount total, receivables, and received and
                // change figures summed from payList.
                if (isPrintSale == "0")
                {
                    sb.Append("  品    项:");//品项
                    // The count is padded to four characters using itemList.Count, and the value
                    // printed is itemList.Count minus printNum. printNum is 0 at this point in
                    // both layouts, so the two agree.
                    if (itemList.Count.ToString().Length < 4)
                    {
                        for (int i = 0; i < 4 - itemList.Count.ToString().Length; i++)
                        {
                            sb.Append(" ");
                        }
                    }

                    sb.Append((itemList.Count - printNum).ToString() + "     " + "小 计:");//品项
                    if (sumMon.Length < 8)
                    {
                        for (int i = 0; i < 8 - sumMon.Length; i++)
                        {
                            sb.Append(" ");
                        }
                    }
                    sb.Append(sumMon + "\r\n");//小计
                    if (language == "2")
                    {
                        sb.Append("\r\n");
                        sb.Append("  Trade Piece:");//品项
                        sb.Append((itemList.Count - printNum).ToString() + " " + "Sub Total:");//品项
                        if (sumMon.Length < 8)
                        {
                            for (int i = 0; i < 8 - sumMon.Length; i++)
                            {
                                sb.Append(" ");
                            }
                        }
                        sb.Append(sumMon + "\r\n");//小计
                    }

                    // resMon, the two-decimal form of receivedMoney, only sizes the padding; the
                    // value appended after the padding is receivedMoney as stored.
                    string resMon = Convert.ToDouble(receivedMoney).ToString("F2");
                    sb.Append("  合计实收:               ");//总实收
                    if (resMon.Length < 8)
                    {
                        for (int i = 0; i < 8 - resMon.Length; i++)
                        {
                            sb.Append(" ");
                        }
                    }
                    sb.Append(receivedMoney + "\r\n");//总实收
                    if (language == "2")
                    {
                        sb.Append("  Total Paid In:          ");//总实收
                        if (resMon.Length < 8)
                        {
                            for (int i = 0; i < 8 - resMon.Length; i++)
                            {
                                sb.Append(" ");
                            }
                        }
                        sb.Append(receivedMoney + "\r\n");//总实收
                    }
                    sb.Append("  找零金额:               ");//找零金额
                    string zhaoMon = Convert.ToDouble(changeMoney).ToString("F2");
                    if (zhaoMon.Length < 8)
                    {
                        for (int i = 0; i < 8 - zhaoMon.Length; i++)
                        {
                            sb.Append(" ");
                        }
                    }
                    sb.Append(zhaoMon + "\r\n");//找零金额
                    if (language == "2")
                    {
                        sb.Append("  Give Change:            ");//找零金额
                        if (zhaoMon.Length < 8)
                        {
                            for (int i = 0; i < 8 - zhaoMon.Length; i++)
                            {
                                sb.Append(" ");
                            }
                        }
                        sb.Append(zhaoMon + "\r\n");//找零金额
                    }
                }
                else
                {
                    sb.Append("  品    项:");//品项
                    if (itemList.Count.ToString().Length < 4)
                    {
                        for (int i = 0; i < 4 - itemList.Count.ToString().Length; i++)
                        {
                            sb.Append(" ");
                        }
                    }
                    sb.Append((itemList.Count - printNum).ToString() + "     " + "小 计:");//品项
                    if (Convert.ToDouble(shouldPayMoney).ToString("F2").Length < 8)
                    {
                        for (int i = 0; i < 8 - Convert.ToDouble(shouldPayMoney).ToString("F2").Length; i++)
                        {
                            sb.Append(" ");
                        }
                    }
                    sb.Append(Convert.ToDouble(shouldPayMoney).ToString("F2") + "\r\n");//小计
                    if (language == "2")
                    {
                        sb.Append("  Trade Piece:");//品项
                        sb.Append((itemList.Count - printNum).ToString() + " " + "Sub Total:");//品项
                        for (int i = 0; i < 8 - Convert.ToDouble(shouldPayMoney).ToString("F2").Length; i++)
                        {
                            sb.Append(" ");
                        }
                        sb.Append(Convert.ToDouble(shouldPayMoney).ToString("F2") + "\r\n");//小计
                    }
                    // The discount total line is skipped when totalDisount converts to 0.
                    // Otherwise it is shown negated, so 3.5 prints "-3.50".
                    if (Convert.ToDouble(totalDisount) != 0)
                    {
                        sb.Append("  优惠合计:               ");
                        string t = "-" + Convert.ToDouble(totalDisount).ToString("F2");
                        if (t.Length < 8)
                        {
                            for (int i = 0; i < 8 - t.Length; i++)
                            {
                                sb.Append(" ");
                            }
                        }
                        sb.Append(t + "\r\n");
                        if (language == "2")
                        {
                            sb.Append("  Total Discount:         ");
                            if (t.Length < 8)
                            {
                                for (int i = 0; i < 8 - t.Length; i++)
                                {
                                    sb.Append(" ");
                                }
                            }
                            sb.Append(t + "\r\n");
                        }
                    }

                    string sumMoney1 = Convert.ToDouble(sumMon).ToString("F2");
                    sb.Append("  合计应收:               ");
                    // Receivables are shouldPayMoney minus totalDisount as decimals, printed with
                    // decimal's default formatting rather than "F2". The digits shown therefore
                    // follow the scale of the inputs; for example, 30.00 less 2.50 prints "27.50".
                    decimal? totalReceivables = (Convert.ToDecimal(shouldPayMoney) - Convert.ToDecimal(totalDisount));
                    if ((totalReceivables.ToString() ?? "").Length < 8)
                    {
                        for (int i = 0; i < 8 - (totalReceivables.ToString() ?? "").Length; i++)
                        {
                            sb.Append(" ");
                        }
                    }
                    sb.Append(totalReceivables.ToString() + "\r\n");
                    if (language == "2")
                    {
                        sb.Append("  Total Receivables:      ");
                        if ((totalReceivables.ToString() ?? "").Length < 8)
                        {
                            for (int i = 0; i < 8 - (totalReceivables.ToString() ?? "").Length; i++)
                            {
                                sb.Append(" ");
                            }
                        }
                        sb.Append(totalReceivables.ToString() + "\r\n");
                    }


                    // Received money is the sum of maxAmount over every payList entry, whatever
                    // its statusId. Change is the sum of changeAmount over entries whose
                    // payMethodTypeId is exactly "CASH". Both print through decimal's default
                    // formatting.
                    decimal? totalAmount = payList.Sum(w => w.maxAmount);
                    sb.Append("  合计实收:               ");
                    if ((totalAmount.ToString() ?? "").Length < 8)
                    {
                        for (int i = 0; i < 8 - (totalAmount.ToString() ?? "").Length; i++)
                        {
                            sb.Append(" ");
                        }
                    }
                    sb.Append(totalAmount.ToString() + "\r\n");
                    if (language == "2")
                    {
                        sb.Append("  Total Paid In:          ");
                        if ((totalAmount.ToString() ?? "").Length < 8)
                        {
                            for (int i = 0; i < 8 - (totalAmount.ToString() ?? "").Length; i++)
                            {
                                sb.Append(" ");
                            }
                        }
                        sb.Append(totalAmount.ToString() + "\r\n");
                    }


                    sb.Append("  找零金额:               ");
                    decimal? givenChage = payList.Where(w => w.payMethodTypeId == "CASH").Sum(k => k.changeAmount);
                    if ((givenChage.ToString() ?? "").Length < 8)
                    {
                        for (int i = 0; i < 8 - (givenChage.ToString() ?? "").Length; i++)
                        {
                            sb.Append(" ");
                        }
                    }
                    sb.Append(givenChage.ToString() + "\r\n");
                    if (language == "2")
                    {
                        sb.Append("  Give Change:            ");
                        if ((givenChage.ToString() ?? "").Length < 8)
                        {
                            for (int i = 0; i < 8 - (givenChage.ToString() ?? "").Length; i++)
                            {
                                sb.Append(" ");
                            }
                        }
                        sb.Append(givenChage.ToString() + "\r\n");
                    }
                }

                //会员信息
                if (party != null && party.Length != 0)
                {
                    sb.Append("  ------------会员信息------------" + "\r\n");
                    if (language == "2")
                    {
                        sb.Append("  --------Member Information------" + "\r\n");
                    }
                    sb.Append("  会员编号:");
                    if (language == "2")
                    {
                        sb.Append("  Member Number:\r\n");
                    }
                    for (int j = 0; j < 23 - party[0].Length; j++)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(party[0] + "\r\n");
                    if (language == "2")
                    {
                        sb.Append(party[0] + "\r\n");
                    }
                    sb.Append("  累计积分:");
                    if (language == "2")
                    {
                        sb.Append("  Accumulated Points:\r\n");
                    }
                    for (int j = 0; j < 23 - party[1].Length; j++)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(party[1] + "\r\n");
                    if (language == "2")
                    {
                        sb.Append(party[1] + "\r\n");
                    }
                    sb.Append("  本次积分:");
                    if (language == "2")
                    {
                        sb.Append("  This Integral:\r\n");
                    }
                    for (int j = 0; j < 23 - party[2].Length; j++)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(party[2] + "\r\n");
                    if (language == "2")
                    {                       
                        sb.Append(party[2] + "\r\n");
                    }
                    sb.Append("  折扣比例:");
                    if (language == "2")
                    {
                        sb.Append("  Discount Ratio:\r\n");
                    }
                    for (int j = 0; j < 23 - party[3].Length; j++)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(party[3] + "\r\n");
                    if (language == "2")
                    {
                        sb.Append(party[3] + "\r\n");
                    }
                    sb.Append("  优惠金额:");
                    if (language == "2")
                    {
                        sb.Append("  Discount Amount:\r\n");
                    }
                    for (int j = 0; j < 23 - party[4].Length; j++)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(party[4] + "\r\n");
                    if (language == "2")
                    {
                        sb.Append(party[4] + "\r\n");
                    }
                }

                // isCard is set when any payment, received or not, has payMethodTypeId "PRE_CARD".
                // It later turns on the card block that follows the advertisement text.
                bool isCard = false; //是否是预存卡支付
                //支付明细

                sb.Append("------------支付明细--------------" + "\r\n");
                if (language == "2")
                {
                    sb.Append("---------Payment Details----------" + "\r\n");
                }

                for (int n = 0; n < payList.Count; n++)
                {
                    // Each payment line shows maxAmount minus changeAmount, so a 100 payment with
                    // 27.50 change shows "72.50", right-aligned to nine characters. Only entries
                    // with statusId "PMNT_RECEIVED" are printed. The label is
                    // mobilePayMethodTypeId when set, otherwise payMethod (otherName on the
                    // English line). The padding is always sized from payMethod, at two spaces per
                    // character short of five.
                    string paySigArr = (Convert.ToDouble(payList[n].maxAmount) - Convert.ToDouble(payList[n].changeAmount)).ToString("F2");
                    if (payList[n].statusId.Equals("PMNT_RECEIVED"))
                    {
                        sb.Append("  ");
                        if (payList[n].payMethod.Length < 5)
                        {
                            sb.Append(string.IsNullOrEmpty(payList[n].mobilePayMethodTypeId) ? payList[n].payMethod : payList[n].mobilePayMethodTypeId);
                            for (int i = 0; i < 5 - payList[n].payMethod.Length; i++)
                            {
                                sb.Append("  ");
                            }
                        }
                        else
                        {
                            sb.Append(string.IsNullOrEmpty(payList[n].mobilePayMethodTypeId) ? payList[n].payMethod : payList[n].mobilePayMethodTypeId);
                        }


                        if (paySigArr.Length < 9)
                        {
                            for (int i = 0; i < 9 - paySigArr.Length; i++)
                            {
                                sb.Append(" ");
                            }
                            sb.Append(paySigArr + "\r\n");
                        }
                        else
                            sb.Append(paySigArr + "\r\n");
                        if (language == "2")
                        {
                            sb.Append("  ");
                            if (payList[n].payMethod.Length < 5)
                            {
                                sb.Append(string.IsNullOrEmpty(payList[n].mobilePayMethodTypeId) ? payList[n].otherName : payList[n].mobilePayMethodTypeId);
                                for (int i = 0; i < 5 - payList[n].payMethod.Length; i++)
                                {
                                    sb.Append("  ");
                                }
                            }
                            else
                            {
                                sb.Append(string.IsNullOrEmpty(payList[n].mobilePayMethodTypeId) ? payList[n].otherName : payList[n].mobilePayMethodTypeId);
                            }
                            if (paySigArr.Length < 9)
                            {
                                for (int i = 0; i < 9 - paySigArr.Length; i++)
                                {
                                    sb.Append(" ");
                                }
                                sb.Append(paySigArr + "\r\n");
                            }
                            else
                                sb.Append(paySigArr + "\r\n");
                        }
                    }
                    if (payList[n].payMethodTypeId == "PRE_CARD")//如果是预存卡支付，打印策略要变化
                    {
                        isCard = true;
                    }
                    // Mobile payments also print their paymentId, whether or not the entry has the
                    // received status.
                    if (payList[n].payMethodTypeId == "MOBILEPAYMENTS")//打印支付号
                    {
                        sb.Append("\r\n");
                        sb.Append("  支付号:" + payList[n].paymentId + "\r\n");
                        if (language == "2")
                        {
                            sb.Append("  Pay Code:" + payList[n].paymentId + "\r\n");
                        }
                    }
                }
                // printAdMessage1 is printed only when it has characters other than spaces. Each
                // '*' marks a line break: a CRLF is inserted after it, every '*' is then removed,
                // and the first two characters are dropped. For example, "*AB*CD" becomes
                // "*\r\nAB*\r\nCD", then "\r\nAB\r\nCD", then "AB\r\nCD". Text that does not begin
                // with '*' loses its first two characters.
                if ((printAdMessage1 ?? "").Length > 0)
                {
                    string str1 = printAdMessage1.Replace(" ", string.Empty);
                    if (str1.Length > 0)
                    {
                        sb.Append("  --------------------------------\r\n");
                        StringBuilder builder = new StringBuilder(printAdMessage1);
                        //遍历StringBuilder，在使用了*的地方换行
                        for (int i = 0; i < builder.Length; i++)
                        {
                            if (builder[i] == '*')
                            {
                                // ++i moves the index onto the inserted CR. The loop then steps
                                // over CR and LF, which are not '*', so each '*' is handled
                                // exactly once.
                                builder.Insert(++i, "\r\n");
                            }
                        }
                        printAdMessage1 = builder.ToString();
                        printAdMessage1 = printAdMessage1.Replace("*", string.Empty);
                        printAdMessage1 = printAdMessage1.Substring(2, printAdMessage1.Length - 2);//去掉格式化后前面添加的换行
                        List<string> strList = printAdMessage1.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList();
                        // Empty pieces left by consecutive breaks are removed. Each remaining line
                        // is cut into 16-character rows with two leading spaces: a 35-character
                        // line gives 35/16 = 2 plus 1 for the remainder, so rows of 16, 16 and 3.
                        strList = strList.Where(s => !string.IsNullOrEmpty(s)).ToList(); //清除空格
                        for (int i = 0; i < strList.Count; i++)
                        {
                            string s = strList[i];
                            int y = s.Length / 16;
                            if (s.Length % 16 > 0)
                                y++;
                            if (y > 1)
                            {
                                for (int j = 0; j < y; j++)
                                {
                                    sb.Append("  " + new string(s.Skip(j * 16).Take(16).ToArray()) + "\r\n");
                                }
                            }
                            else
                            {
                                sb.Append("  " + s + "\r\n");
                            }
                        }
                    }
                }


                if (isCard)
                {
                    sb.Append("  ----------紫燕卡信息----------" + "\r\n");
                    if (language == "2")
                    {
                        sb.Append("  -------Dalmedex Card Information------" + "\r\n");
                    }
                    for (int n = 0; n < payList.Count; n++)
                    {
                        if (payList[n].payMethodTypeId == "PRE_CARD")

                        {
                            // The number after the card label is the payment's position in payList
                            // plus one, not a count of cards, so a card paid as the second entry
                            // shows 2.
                            sb.Append("  预存卡" + (n + 1) + ":\r\n");
                            if (language == "2")
                            {
                                sb.Append("  Prestore Card:" + (n + 1) + ":\r\n");
                            }
                            StringBuilder ss = new StringBuilder();
                            // Card numbers keep their first four and last two characters and show
                            // one '*' for each of the length minus 6 characters between them. For
                            // example, a 16-character number shows 4 digits, 10 stars and 2
                            // digits. payNote is printed as the balance. The Substring calls need
                            // extPaymentId to be at least four characters long.
                            int l = payList[n].extPaymentId.Length;
                            for (int i = 0; i < l - 6; i++)
                            {
                                ss.Append("*");
                            }
                            sb.Append("  卡号:" + payList[n].extPaymentId.Substring(0, 4) + ss + payList[n].extPaymentId.Substring(l - 2, 2) + "  余额:" + payList[n].payNote + "\r\n");
                            if (language == "2")
                            {
                                sb.Append("  Card Code:" + payList[n].extPaymentId.Substring(0, 4) + ss + payList[n].extPaymentId.Substring(l - 2, 2) + "  Balance:" + payList[n].payNote + "\r\n");
                            }
                        }
                    }
                }
                sb.Append("\r\n");

                //取得优惠信息                
                Dictionary<string, object> paramter = new Dictionary<string, object>();
                // The discount query sums PROMO_AMOUNT per promotion team type for this order.
                // Type names come from ZDEV_PARAM_CONTENT rows with FL_CODE '1022', and rows are
                // ordered by FX_CODE. Because both joins are LEFT JOINs, discounts with no
                // matching promotion or parameter row still appear, grouped under an empty
                // FX_NAME. paramter is passed empty, and serialNum is inlined with its quotes
                // doubled, as in the earlier query.
                string sql = @" SELECT OD.DOC_ID ,ZPC.FX_CODE,ZPC.FX_NAME,ZPC.FL_REMARK,SUM(OD.PROMO_AMOUNT) AS PROMO_AMOUNT "
    + @" FROM ORDER_DISCOUNT  OD  "
    + @"  LEFT JOIN PRODUCT_PROMO PP ON PP.PRODUCT_PROMO_ID=OD.PRODUCT_PROMO_ID "
    + @" LEFT JOIN ZDEV_PARAM_CONTENT ZPC ON ZPC.FL_CODE='1022' AND  ZPC.FX_CODE=PP.PRODUCT_PROMO_TEAM_TYPE "
    + @" WHERE  "
    + @"  OD.DOC_ID='" + (serialNum ?? "").Replace("'", "''") + "'  GROUP BY  "
    + @"  OD.DOC_ID ,ZPC.FX_CODE,ZPC.FL_REMARK,ZPC.FX_NAME ORDER BY ZPC.FX_CODE  ";
                DataTable dtDis = dtPrint.GetDataTable(sql, paramter);
                foreach (DataRow dr in dtDis.Rows)
                {
                    // A heading line comes before each discount row. An order with no discount
                    // rows gets only the closing rule line after the loop.
                    sb.Append("  ------------优惠明细------------" + "\r\n");
                    if (language == "2")
                    {
                        sb.Append("  --------Discount Details--------" + "\r\n");
                    }
                    string RATE_NAME = dr["FX_NAME"].ToString();
                    string PROMOTION_NAME = dr["FL_REMARK"].ToString();
                    string DATA = Convert.ToDecimal(dr["PROMO_AMOUNT"]).ToString("F2");
                    if (language == "2")
                    {
                        // Rows with an empty FX_NAME print as a custom whole-order discount. In
                        // the English layout, named rows add a second line that uses FL_REMARK
                        // next to the same amount.
                        if (RATE_NAME != "")
                        {                           
                            sb.Append("  " + RATE_NAME + "              " + DATA + "\r\n");
                            sb.Append("  " + PROMOTION_NAME + "   " + DATA + "\r\n");
                        }
                        else
                        {                         
                            sb.Append("  自定义整单折扣            " + DATA + "\r\n");
                            sb.Append("  Custom Discount         " + DATA + "\r\n");
                        }
                    }
                    else
                    {
                        if (RATE_NAME != "")
                        {                           
                            sb.Append("  " + RATE_NAME + "              " + DATA + "\r\n");
                        }
                        else
                        {                           
                            sb.Append("  自定义整单折扣            " + DATA + "\r\n");
                        }
                    }
                }
                sb.Append("  --------------------------------" + "\r\n");

                // The seasoning sections are built only when language is not "2". The result of
                // getSeasoningRatio is stored in seasoningRatio, which later decides whether
                // per-item seasoning slips are printed.
                if (language != "2")
                {
                    seasoningRatio = Convert.ToInt32(getSeasoningRatio());
                    //酱卤专用的打印模式
                    if (SystemCommon.flCode == "15")
                    {
                        List<SaleItem> zySaleItem = itemList.ToList();//卤味产品是否打印 
                        if (zySaleItem != null && zySaleItem.Count > 0)
                        {
                            sb.Append("  ------------口味类型------------");
                            for (int i = 0; i < zySaleItem.Count; i++)
                            {
                                if (zySaleItem[i].attrName4 != null && zySaleItem[i].attrName4.ToString() != "")
                                {
                                    sb.Append("\r\n  " + zySaleItem[i].productName + "口味" + ":" + zySaleItem[i].attrName4 + "\r\n  ");
                                }
                                if ((zySaleItem[i].attrName3 ?? "").Length > 0)
                                {
                                    sb.Append("放:");
                                    string realCondiment = string.Empty;
                                    // attrName3 is a comma-separated list; a trailing comma is
                                    // trimmed before splitting. A line break with an indent goes
                                    // before the 6th, 11th and later entries, so seven condiments
                                    // print five on the first line and two on the next. The final
                                    // TrimEnd removes the comma left after the last entry.
                                    string[] condimentList = zySaleItem[i].attrName3.TrimEnd(',').Split(new char[] { ',' });
                                    for (int j = 0; j < condimentList.Length; j++)
                                    {
                                        if (j == 0 || j % 5 != 0)
                                        {
                                            realCondiment += condimentList[j] + ",";
                                        }
                                        else
                                        {
                                            realCondiment += "\r\n  " + condimentList[j] + ",";
                                        }
                                    }
                                    sb.Append(realCondiment.TrimEnd(','));
                                }
                            }
                            sb.Append("\r\n");
                            sb.Append("  --------------------------------\r\n");
                        }
                    }
                    else
                    {
                        // Outside flCode "15", this product id filter alone decides which items
                        // get a flavour section.
                        List<SaleItem> zySaleItem = itemList.ToList().Where(w => w.productId == "10003" || w.productId == "1010254" || w.productId == "10004" || w.productId == "10445" || w.productId == "10491" || w.productId == "10488").ToList();//卤味产品是否打印
                        if (zySaleItem != null && zySaleItem.Count > 0)
                        {
                            sb.Append("  ------------口味类型------------");
                            for (int i = 0; i < zySaleItem.Count; i++)
                            {
                                if (zySaleItem[i].attrName4 != null && zySaleItem[i].attrName4.ToString() != "")
                                {
                                    sb.Append("\r\n  " + zySaleItem[i].productName + "口味" + ":" + zySaleItem[i].attrName4 + "\r\n  ");
                                }
                                if ((zySaleItem[i].attrName3 ?? "").Length > 0)
                                {
                                    sb.Append("不放:");
                                    string realCondiment = string.Empty;
                                    string[] condimentList = zySaleItem[i].attrName3.TrimEnd(',').Split(new char[] { ',' });
                                    for (int j = 0; j < condimentList.Length; j++)
                                    {
                                        if (j == 0 || j % 5 != 0)
                                        {
                                            realCondiment += condimentList[j] + ",";
                                        }
                                        else
                                        {
                                            realCondiment += "\r\n  " + condimentList[j] + ",";
                                        }
                                    }
                                    sb.Append(realCondiment.TrimEnd(','));
                                }
                            }
                            sb.Append("\r\n");
                            sb.Append("  --------------------------------" + "\r\n");
                        }
                    }
                }

                if (language == "2")
                {
                    sb.Append("  Telephone:" + phoneNum + "\r\n");//客服电话
                }
                else
                {
                    sb.Append("  客服电话:" + phoneNum + "\r\n");//客服电话
                }

                // The member balance is printed only when memberLeftMoney is non-empty and above
                // zero. A non-numeric value makes Convert.ToDecimal throw, which aborts the
                // receipt through the catch block.
                if (memberLeftMoney != "" && Convert.ToDecimal(memberLeftMoney) > 0)//会员余额大于0时打印会员余额
                {
                    if (language == "2")
                    {
                        sb.Append("  Member Balance:" + memberLeftMoney + "\r\n");
                    }
                    else
                    {
                        sb.Append("  会员余额:" + memberLeftMoney + "\r\n");
                    }
                }

                sb.Append("  --------------------------------" + "\r\n");

                // A PRINT_NUM above 1 marks this as a reprint and prints the total print count.
                // An empty PRINT_NUM counts as 0.
                if (drPrint != null && Convert.ToInt16("0" + drPrint["PRINT_NUM"]?.ToString()) > 1)
                {
                    sb.Append("  此小票为重打小票，合计打印" + drPrint["PRINT_NUM"].ToString() + "次" + "\r\n");
                }

                int adlength = 0;
                if (SystemCommon.flCode != "15" && SystemCommon.flCode != "13")//部分业态不打印
                {
                    // The fixed notice has all line breaks, spaces and tabs removed and is then
                    // cut into 16-character rows. The row count rounds up and the last row takes
                    // only the remainder, so a 21-character text prints as 16 and 5.
                    printAdMessage2 = printAdMessage2.Replace("\n", "").Replace(" ", "").Replace("\t", "").Replace("\r", "");
                    if ((printAdMessage2 ?? "").Length > 0)
                    {
                        adlength = printAdMessage2.Length / 16;
                        if (printAdMessage2.Length % 16 > 0)
                            adlength++;
                        if (adlength > 1)
                        {
                            for (int i = 0; i < adlength; i++)
                            {
                                int p = i == (adlength - 1) ? (printAdMessage2.Length - i * 16) : 16;
                                sb.Append("  " + new string(printAdMessage2.Skip(i * 16).Take(p).ToArray()) + "\r\n");
                            }
                        }
                        else
                        {
                            sb.Append("  " + printAdMessage2 + "\r\n");
                        }
                    }
                }

                // printAdMessage goes through the same '*'-to-line-break step and 16-character
                // wrapping as printAdMessage1 above, including dropping its first two characters
                // after the breaks are inserted.
                if ((printAdMessage ?? "").Length > 0)
                {
                    //去掉空格后如果字段为空则不打印
                    string str = printAdMessage.Replace(" ", string.Empty);
                    if (str.Length > 0)
                    {
                        sb.Append("  --------------------------------\r\n");
                        StringBuilder builder = new StringBuilder(printAdMessage);
                        //遍历StringBuilder，在使用了*的地方换行
                        for (int i = 0; i < builder.Length; i++)
                        {
                            if (builder[i] == '*')
                            {
                                builder.Insert(++i, "\r\n");
                            }
                        }
                        printAdMessage = builder.ToString();
                        printAdMessage = printAdMessage.Replace("*", string.Empty);
                        printAdMessage = printAdMessage.Substring(2, printAdMessage.Length - 2);//去掉格式化后前面添加的换行
                        List<string> strList = printAdMessage.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList();
                        strList = strList.Where(s => !string.IsNullOrEmpty(s)).ToList(); //清除空格
                        for (int i = 0; i < strList.Count; i++)
                        {
                            string s = strList[i];
                            int y = s.Length / 16;
                            if (s.Length % 16 > 0)
                                y++;
                            if (y > 1)
                            {
                                for (int j = 0; j < y; j++)
                                {
                                    sb.Append("  " + new string(s.Skip(j * 16).Take(16).ToArray()) + "\r\n");
                                }
                            }
                            else
                            {
                                sb.Append("  " + s + "\r\n");
                            }
                        }
                    }
                }

                // Outside flCode "15" and "13", a fixed footer with a notice, a service number and
                // a closing slogan ends the main receipt.
                if (SystemCommon.flCode != "15" && SystemCommon.flCode != "13")//部分业态不打印
                {
                    sb.Append("  --------------------------------\r\n");
                    sb.Append("  *订单是获取发票及退款的唯一凭证！\r\n");
                    sb.Append("  --------------------------------\r\n");
                    sb.Append("            400-000-0000\r\n");
                    sb.Append("         -全国统一服务电话-\r\n");
                    sb.Append("  --------------------------------\r\n");
                    sb.Append("      安*心*卤*菜*值*得*信*赖\r\n");
                }
                // Five blank lines follow the main receipt. The reservation and seasoning slips
                // below are appended after them in the same print text.
                sb.Append(" " + "\r\n");
                sb.Append(" " + "\r\n");
                sb.Append(" " + "\r\n");
                sb.Append(" " + "\r\n");
                sb.Append(" " + "\r\n");
                if (language != "2")
                {
                    // When Yd is "yes", a reservation slip with serialNum, takeTime and the store
                    // name is added to the same text. This happens only outside language "2".
                    if (Yd == "yes")
                    {
                        sb.Append(" " + "\r\n");
                        sb.Append(" " + "\r\n");
                        sb.Append("  --------------------------------" + "\r\n");
                        sb.Append("  预定单号:" + serialNum + "\r\n");
                        sb.Append("  取货日期:" + takeTime + "\r\n");
                        sb.Append("  取货门店:" + productStoreName + "\r\n");
                        sb.Append(" " + "\r\n");
                        sb.Append(" " + "\r\n");
                        sb.Append("  预订商品为定制商品，一旦预订成" + "\r\n");
                        sb.Append("  功，如无质量问题，不退不换" + "\r\n");
                        sb.Append("  请于取货日期当天凭此小票至对应" + "\r\n");
                        sb.Append("  门店取货，预订小票为唯一取货凭" + "\r\n");
                        sb.Append("  证，请妥善保管此小票，遗失不补" + "\r\n");
                        sb.Append("  谢谢！" + "\r\n");
                        sb.Append(" " + "\r\n");
                        sb.Append(" " + "\r\n");
                        sb.Append(" " + "\r\n");
                    }
                    // Seasoning slips are printed for items with productId "10003" when
                    // seasoningRatio is positive. seasoningRatio is divided by 1000 to give
                    // zySalePortion, so 500 becomes 0.5.
                    if (seasoningRatio > 0)
                    {
                        List<SaleItem> zySaleItem = itemList.Where(w => w.productId == "10003").ToList();//是否打印 
                        if (zySaleItem != null && zySaleItem.Count > 0)
                        {
                            decimal zySalePortion = seasoningRatio / 1000m;
                            for (int i = 0; i < zySaleItem.Count; i++)
                            {
                                sb.Append("  ----------门店放料【" + (i + 1) + "】---------\r\n");
                                sb.Append("  流水号:" + serialNum + "          \r\n");
                                sb.Append("  时  间:" + time + "\r\n");
                                sb.Append("  " + zySaleItem[i].productName + "：" + zySaleItem[i].saleNum.ToString() + zySaleItem[i].saleUnitName
                                        + "    口味:" + zySaleItem[i].attrName4 + "\r\n  ");
                                if ((zySaleItem[i].attrName3 ?? "").Length > 0)
                                {
                                    sb.Append("不放:");
                                    string realCondiment = string.Empty;
                                    string[] condimentList = zySaleItem[i].attrName3.TrimEnd(',').Split(new char[] { ',' });
                                    for (int j = 0; j < condimentList.Length; j++)
                                    {
                                        // Here excluded condiments start a new line before the
                                        // entries at j = 4, 8 and so on, giving four per line, one
                                        // fewer than the flavour section above.
                                        if (j == 0 || j % 4 != 0)
                                        {
                                            realCondiment += condimentList[j] + ",";
                                        }
                                        else
                                        {
                                            realCondiment += "\r\n  " + condimentList[j] + ",";
                                        }
                                    }
                                    sb.Append(realCondiment.TrimEnd(','));
                                }
                                sb.Append("\r\n");
                                decimal thresholdStadardNumber = 0;
                                decimal thresholdUserNumber = 0;
                                // For a quantity at or above one portion, the loop looks for the
                                // smallest k from 1 to 54 with saleNum / k at or below the
                                // portion. With saleNum 1.2 and portion 0.5, k = 1 gives 1.2, k =
                                // 2 gives 0.6 and k = 3 gives 0.4, so the standard amount is 0.4
                                // and the count is 3. If no k up to 54 qualifies, both values stay
                                // 0.
                                if (zySaleItem[i].saleNum >= zySalePortion)
                                {
                                    for (int k = 1; k < 55; k++)
                                    {
                                        decimal productNumberTemp = zySaleItem[i].saleNum / k;
                                        if (productNumberTemp <= zySalePortion)
                                        {
                                            thresholdStadardNumber = productNumberTemp;//物料标准量
                                            thresholdUserNumber = k;//当前份数
                                            break;
                                        }
                                    }
                                    // getZYProductWeightRange receives the product id, the amount,
                                    // the count, the flavour and the excluded condiments. The rows
                                    // of zYCondimentStandardsList are printed right after it as
                                    // this item's condiment table.
                                    getZYProductWeightRange(zySaleItem[i].productId, thresholdStadardNumber, thresholdUserNumber, zySaleItem[i].attrName4, zySaleItem[i].attrName3);
                                }
                                else//小于物料BOM设置量
                                {
                                    // A quantity smaller than one portion is passed as the amount
                                    // itself, with a count of 0.
                                    getZYProductWeightRange(zySaleItem[i].productId, zySaleItem[i].saleNum, thresholdUserNumber, zySaleItem[i].attrName4, zySaleItem[i].attrName3);
                                }
                                sb.Append("  佐料名称      放料数量（单位）\r\n");
                                sb.Append("  --------------------------------" + "\r\n");
                                printNum = 0;
                                for (int j = 0; j < zYCondimentStandardsList.Count; j++)
                                {
                                    sb.Append("   ");
                                    // Condiment names shorter than four characters are left-padded
                                    // with two spaces per missing character, so names end at the
                                    // same column. Each row then shows USER_QUANTITY followed by
                                    // USER_UNIT.
                                    if (zYCondimentStandardsList[j].CONDIMENT_NAME.Length < 4)
                                    {
                                        for (int s = 0; s < 4 - zYCondimentStandardsList[j].CONDIMENT_NAME.Length; s++)
                                        {
                                            sb.Append("  ");
                                        }
                                        sb.Append(zYCondimentStandardsList[j].CONDIMENT_NAME);
                                    }
                                    else
                                    {
                                        sb.Append(zYCondimentStandardsList[j].CONDIMENT_NAME);
                                    }

                                    sb.Append("      ");

                                    sb.Append(zYCondimentStandardsList[j].USER_QUANTITY.ToString() + zYCondimentStandardsList[j].USER_UNIT + "\r\n");
                                }
                                sb.Append("  --------------------------------" + "\r\n");
                                // The list is cleared after each slip, so the next item's table
                                // holds only that item's rows.
                                zYCondimentStandardsList.Clear();
                                sb.Append(" " + "\r\n");
                                sb.Append(" " + "\r\n");
                                sb.Append(" " + "\r\n");
                                sb.Append(" " + "\r\n");
                                sb.Append(" " + "\r\n");

                            }
                        }
                    }
                }

                // The finished text is sent as one block with size argument 24; with language "3"
                // it passes through SCtoTC first. doPrint then runs, followed by BeginPrint(8).
                if (language == "3")
                {
                    string chaStr = SCtoTC(sb.ToString()).ToString();
                    PrintTextByPaperWidth(chaStr, 24, 60);
                }
                else
                {
                    PrintTextByPaperWidth(sb.ToString(), 24, 60);
                }
                doPrint(0, "");
                BeginPrint(8);
                // A BaseForm instance is created only to call saveOptLog. A Chinese log line is
                // always written, and an English one is added when language is not "2".
                BaseForm Form1 = new BaseForm();
                Form1.saveOptLog("打印小票：订单号为" + serialNum + ",时间为:" + time + ",总金额为:" + sumMon);
                if (language != "2")
                {
                    Form1.saveOptLog("Print receipt: Order number is" + serialNum + ",Time:" + time + ",Total Amount:" + sumMon);
                }

            }
            catch (Exception ex)
            {
                // Any exception above ends here, including conversion errors and missing
                // dictionary keys. Only text already flushed reaches the printer: the title,
                // slogan, pickup number and the prize-section flush. isPrint is set to false for
                // callers to check, the message is logged, and a dialog asks the user to check the
                // printer driver and log in again. The exception is not rethrown.
                isPrint = false;//打印失败
                logger.Error("PrintTicket printTicket exception:" + ex.Message);
                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
            }
        }
    }
}
