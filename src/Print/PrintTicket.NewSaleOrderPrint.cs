/*
 * Builds the text of a sales receipt for the current order as one string of lines, each with a
 * two-space left margin and ending in "\r\n". It reads order, item, payment and member data from
 * static members shared across the PrintTicket partial class, and runs two database queries: one
 * for promotion totals and one for the print count. Sections are appended in a fixed order:
 * header, item table, totals, member block, payments, promotion details, flavour notes, middle ad,
 * card balance, phone and member balance, reprint notice, tail ad and footer. Money and quantity
 * columns are right-aligned by padding with spaces to fixed widths. Any exception is logged and
 * shown in a dialog, and the method then returns an empty string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using PosCommons.CommonMethod;
using PosCommons.Database;
using PosCommons.Database.BLL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.UserModel;
using PosCommons.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;


namespace PosCommons.Print
{
    /// <summary>
    /// 小票打印类
    /// </summary>
    public partial class PrintTicket
    {
        /// <summary>
        /// 交易售卖小票打印
        /// </summary>
        /// <returns></returns>
        public static string NewSaleOrderPrint()
        {
            // Stays empty until the last step assigns the finished text, so an exception thrown
            // anywhere earlier makes the method return "" and never a partial receipt.
            string printTextStr = "";
            try
            {
                // Called before any text is built because every language check below reads
                // language: "2" adds or swaps in English lines, and "3" converts the whole text at
                // the end.
                getPosLanguage();//获取pos系统语言

                // A null login id or phone is replaced with "" so the header prints an empty
                // field.
                cashierId = UserLoginModel.USER_LOGIN_ID == null ? "" : UserLoginModel.USER_LOGIN_ID;
                phoneNum = UserLoginModel.PRINT_TEL == null ? "" : UserLoginModel.PRINT_TEL;
                // A missing print switch defaults to "0". The checks below compare against "0" to
                // choose the simpler variant, so an unset switch behaves as off.
                isPrintMaling = isPrintParameter.isPrintMaling == null ? "0" : isPrintParameter.isPrintMaling;

                // isPrintDiscount chooses the item table layout (with or without a discount
                // column), and isPrintSale chooses the totals block (with or without discount and
                // receivable lines).
                isPrintDiscount = isPrintParameter.isPrintDiscount == null ? "0" : isPrintParameter.isPrintDiscount;
                isPrintRound = isPrintParameter.isPrintRound == null ? "0" : isPrintParameter.isPrintRound;
                isPrintSale = isPrintParameter.isPrintSale == null ? "0" : isPrintParameter.isPrintSale;

                // Fills printAdMessage (the tail ad), printTitle and printAdMessage1 (the middle
                // ad) through ref for storeId. Both ad texts are formatted and printed near the
                // end.
                ReturnBaseModel result = DbBLL.getPrintMessage(storeId,  //获取广告信息
                    ref printAdMessage, ref printTitle, ref printAdMessage1);

                StringBuilder print = new StringBuilder();

                // Each line begins with two spaces of margin, and the column widths used below
                // assume that margin.
                print.Append("  " + productStoreName + "\r\n");

                // Header lines choose one language: "2" prints only the English label, and any
                // other value prints only the Chinese one. Later sections print the Chinese line
                // first and then add the English one.
                if (language == "2")
                {
                    print.Append("  Service:" + cashierId + "          Pos:" + scaleId + "\r\n");
                }
                else
                {
                    print.Append("  收银员:" + cashierId + "          秤号:" + scaleId + "\r\n");
                }

                if (language == "2")
                {
                    print.Append("  Order No:" + serialNum + "\r\n");
                }
                else
                {
                    print.Append("  流水编号:" + serialNum + "\r\n");
                }

                // Built by hand, so month and day are not zero-padded (month 3 prints as "3"). The
                // time part follows the current culture's long time format.
                string printTime = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + " " + DateTime.Now.ToLongTimeString().ToString();

                if (language == "2")
                {
                    print.Append("  Print Time:" + printTime + "\r\n");
                }
                else
                {
                    print.Append("  打印时间:" + printTime + "\r\n");
                }

                // sumMoney with two decimals. It is the subtotal in the plain totals block, and
                // the discount variant formats it again as the amount receivable.
                string printsumMoney = (Convert.ToDouble(sumMoney)).ToString("F2");

                #region 商品明细
                // Counts the PACKING rows skipped in the item table. The totals subtract it from
                // itemList.Count so the printed item count leaves packing fees out. The discount
                // layout resets it before its own loop.
                int packCount = 0;
                // 0:不打印/1:打印
                if (isPrintDiscount == "0")
                {

                    // Plain layout, with two lines per item: name and code, then unit price,
                    // quantity and amount. With language "2", each Chinese heading is followed by
                    // its English version.
                    print.Append("  --------------销售--------------\r\n");
                    if (language == "2")
                    {
                        print.Append("  --------------Sale--------------\r\n");
                    }
                    print.Append("  品名          编码       \r\n");
                    if (language == "2")
                    {
                        print.Append("  Name          Code       \r\n");
                    }
                    print.Append("      单价    数量/重量      金额  \r\n");
                    if (language == "2")
                    {
                        print.Append("   Unit Price    Qty      Amount  \r\n");
                    }
                    print.Append("  --------------------------------\r\n");

                    for (int i = 0; i < itemList.Count; i++)
                    {
                        // Packing-fee rows are counted and skipped, not printed. productTypeId is
                        // compared with Equals, so a null type throws and the receipt ends in the
                        // catch.
                        if (itemList[i].productTypeId.Equals("PACKING"))//如果是打包费项目不打印
                        {
                            packCount++;
                            continue;
                        }
                        else
                        {
                            //品名
                            print.Append("  " + itemList[i].productName);


                            // Holds "(attrName6)" when that attribute is set, so its length counts
                            // toward the name padding below.
                            string prinbraTi = "";
                            if (!string.IsNullOrEmpty(itemList[i].attrName6))
                            {
                                prinbraTi = "(" + itemList[i].attrName6 + ")";
                                print.Append(prinbraTi);
                            }

                            // Pads short names to six character positions, adding two spaces per
                            // missing character. For example, a two-character name with no
                            // attrName6 gives 6 - 2 = 4 passes, which is 8 spaces before the code.
                            if (itemList[i].productName.Length + prinbraTi.Length < 6)
                            {
                                for (int j = 0; j < 6 - itemList[i].productName.Length - prinbraTi.Length; j++)
                                {
                                    print.Append("  ");
                                }
                            }
                            //编码

                            print.Append("  " + itemList[i].productId + "\r\n");
                            // Only in English mode is otherName printed under the name, in pieces
                            // of 30 characters. A 70-character name prints as 30, 30 and then 10.
                            // The loop shortens otherName on the item itself, so afterwards the
                            // item keeps only the last piece.
                            if (language == "2" && itemList[i].otherName != null)
                            {
                                if (itemList[i].otherName.Length > 30)
                                {
                                    while (itemList[i].otherName.Length > 30)
                                    {
                                        print.Append("  " + itemList[i].otherName.Substring(0, 30) + "\r\n");
                                        itemList[i].otherName = itemList[i].otherName.Substring(30);
                                    }
                                }
                                if (itemList[i].otherName.Length > 0)
                                {
                                    print.Append("  " + itemList[i].otherName + "\r\n");
                                }
                            }
                            //第二行（单价 重量*价格 金额）  
                            print.Append("  ");
                            // Right-aligns the unit price in an 8-character field: "12.50" gets 3
                            // spaces. A longer value is printed as is and pushes the following
                            // columns right.
                            string unitPrice = itemList[i].unitPrice.ToString("F2");
                            if (unitPrice.Length < 8)
                            {
                                for (int j = 0; j < 8 - unitPrice.Length; j++)
                                {
                                    print.Append(" ");
                                }
                                print.Append(unitPrice);
                            }
                            else
                            {
                                print.Append(unitPrice);
                            }
                            print.Append("      ");

                            // Quantity or weight with three decimals. For example, 0.5 becomes
                            // "0.500" and gets 3 spaces in its 8-wide field.
                            string subNum = itemList[i].saleNum.ToString("F3");
                            if (subNum.Length < 8)
                            {
                                for (int j = 0; j < 8 - subNum.Length; j++)
                                {
                                    print.Append(" ");
                                }
                                print.Append(subNum);
                            }
                            else
                            {
                                print.Append(subNum);
                            }
                            print.Append("  ");
                            // The plain layout prints realPay as the line amount. The discount
                            // layout instead prints shouldPay minus malingAmount.
                            string subMoney = Convert.ToDouble(itemList[i].realPay).ToString("F2");
                            if (subMoney.Length < 8)
                            {
                                for (int j = 0; j < 8 - subMoney.Length; j++)
                                {
                                    print.Append(" ");
                                }
                                print.Append(subMoney + "\r\n");
                            }
                            else
                            {
                                print.Append(subMoney + "\r\n");
                            }
                            // The tare line appears only when proTare is not zero, with three
                            // decimals. This layout prints only the Chinese label, while the
                            // discount layout adds an English line.
                            if (itemList[i].proTare != 0)
                            {
                                print.Append("  已去皮重(kg)" + itemList[i].proTare.ToString("F3") + "\r\n");

                            }
                        }
                    }
                    print.Append("  --------------------------------\r\n");
                }
                else
                {
                    // Discount layout. The first line holds name, code and unit price; the second
                    // holds quantity, amount and discount.
                    print.Append("  --------------销售--------------\r\n");
                    if (language == "2")
                    {
                        print.Append("  --------------Sale--------------\r\n");
                    }
                    print.Append("  品名        编码       单价\r\n");
                    if (language == "2")
                    {
                        print.Append("  Name        Code     Unit Price\r\n");
                    }
                    print.Append("  数量/重量    金额          优惠  \r\n");
                    if (language == "2")
                    {
                        print.Append("  Qty         Amount     Discount\r\n");
                    }
                    print.Append("  --------------------------------\r\n");

                    packCount = 0;
                    for (int i = 0; i < itemList.Count; i++)
                    {

                        if (itemList[i].productTypeId.Equals("PACKING"))//如果是打包费项目不打印
                        {
                            packCount++;
                            continue;
                        }
                        else
                        {
                            //品名
                            print.Append("  " + itemList[i].productName);


                            string prinbraTi = "";
                            if (!string.IsNullOrEmpty(itemList[i].attrName6))
                            {
                                prinbraTi = "(" + itemList[i].attrName6 + ")";
                                print.Append(prinbraTi);
                            }

                            if (itemList[i].productName.Length + prinbraTi.Length < 6)
                            {
                                for (int j = 0; j < 6 - itemList[i].productName.Length - prinbraTi.Length; j++)
                                {
                                    print.Append("  ");
                                }
                            }


                            //编码
                            print.Append("  " + itemList[i].productId);
                            //单价
                            string unitPrice = itemList[i].unitPrice.ToString("F2");
                            // The unit price ends the first line and is right-aligned in a
                            // 10-character field: "8.80" gets 6 spaces.
                            if (unitPrice.Length < 10)
                            {
                                for (int j = 0; j < 10 - unitPrice.Length; j++)
                                {
                                    print.Append(" ");
                                }
                                print.Append(unitPrice + "\r\n");
                            }
                            else
                            {
                                print.Append(unitPrice + "\r\n");
                            }
                            // Same 30-character wrapping of otherName as in the plain layout, and
                            // it also shortens the item's otherName in place.
                            if (language == "2" && itemList[i].otherName != null)
                            {
                                if (itemList[i].otherName.Length > 30)
                                {
                                    while (itemList[i].otherName.Length > 30)
                                    {
                                        print.Append("  " + itemList[i].otherName.Substring(0, 30) + "\r\n");
                                        itemList[i].otherName = itemList[i].otherName.Substring(30);
                                    }
                                }
                                if (itemList[i].otherName.Length > 0)
                                {
                                    print.Append("  " + itemList[i].otherName + "\r\n");
                                }
                            }
                            //第二行（数量 金额 优惠） 

                            print.Append("  ");
                            //数量
                            string subNum = itemList[i].saleNum.ToString("F3");
                            if (subNum.Length < 8)
                            {
                                for (int j = 0; j < 8 - subNum.Length; j++)
                                {
                                    print.Append(" ");
                                }
                                print.Append(subNum);
                            }
                            else
                            {
                                print.Append(subNum);
                            }
                            print.Append("     ");

                            //金额
                            string subMoney = (itemList[i].shouldPay-itemList[i].malingAmount).ToString("F2");
                            // The amount is shouldPay minus malingAmount. For example, 25.30 -
                            // 0.30 = 25.00, right-aligned in 7 characters, so "25.00" gets 2
                            // spaces.
                            if (subMoney.Length < 7)
                            {
                                for (int j = 0; j < 7 - subMoney.Length; j++)
                                {
                                    print.Append(" ");
                                }
                                print.Append(subMoney);
                            }
                            else
                            {
                                print.Append(subMoney);
                            }
                            print.Append("    ");

                            //优惠            
                            string disAmount = "";
                            // The printed discount is discountAmount plus the extra amount held in
                            // attrName1. It gets a minus sign only when the sum's parts are
                            // non-zero; otherwise it prints "0.00". A null or empty attrName1 counts
                            // as 0, but non-numeric text throws and ends the receipt.
                            decimal attrDiscount = string.IsNullOrEmpty(itemList[i].attrName1) ? 0 : Convert.ToDecimal(itemList[i].attrName1);
                            if (itemList[i].discountAmount != 0 || attrDiscount != 0)
                                disAmount = "-" + (itemList[i].discountAmount + attrDiscount).ToString("F2");
                            else
                                disAmount = (itemList[i].discountAmount + attrDiscount).ToString("F2");
                            // The discount is right-aligned in 8 characters, so "-3.50" gets 3
                            // spaces and "0.00" gets 4. It ends the second line.
                            if (disAmount.Length < 8)
                            {
                                for (int j = 0; j < 8 - disAmount.Length; j++)
                                {
                                    print.Append(" ");
                                }
                                print.Append(disAmount + "\r\n");
                            }
                            else
                            {
                                print.Append(disAmount + "\r\n");
                            }

                            // Tare line for the discount layout. In English mode it is followed by
                            // the same figure with an English label.
                            if (itemList[i].proTare != 0)
                            {
                                print.Append("  已去皮重(kg)" + itemList[i].proTare.ToString("F3") + "\r\n");
                                if (language == "2")
                                {
                                    print.Append("  Tare removed(kg)" + itemList[i].proTare.ToString("F3") + "\r\n");
                                }
                            }
                        }
                    }

                    print.Append("  --------------------------------\r\n");
                }
                #endregion


                //小计
                if (isPrintSale == "0")
                {
                    // Item count. The padding is taken from the digit count of itemList.Count,
                    // while the printed number excludes packing rows. For example, 3 rows with 1
                    // packing row give 3 spaces and then "2".
                    print.Append("  品    项:");
                    if ((itemList.Count).ToString().Length < 4)
                    {
                        for (int i = 0; i < 4 - (itemList.Count).ToString().Length; i++)
                        {
                            print.Append(" ");
                        }
                    }
                    print.Append((itemList.Count - packCount).ToString() + "     小 计:");
                    // The subtotal is right-aligned in 8 characters after the label.
                    if (printsumMoney.Length < 8)
                    {
                        for (int i = 0; i < 8 - printsumMoney.Length; i++)
                        {
                            print.Append(" ");
                        }
                    }
                    print.Append(printsumMoney + "\r\n");

                    // English mode repeats the count and subtotal under English labels, with no
                    // padding before the count.
                    if (language == "2")
                    {
                        print.Append("  Trade Piece:");
                        print.Append((itemList.Count - packCount).ToString() + " Sub Total:");
                        if (printsumMoney.Length < 8)
                        {
                            for (int i = 0; i < 8 - printsumMoney.Length; i++)
                            {
                                print.Append(" ");
                            }
                        }
                        print.Append(printsumMoney + "\r\n");
                    }
                    // printreceivedMoney is used only to measure the padding width. The text
                    // appended is receivedMoney as stored.
                    string printreceivedMoney = (Convert.ToDouble(receivedMoney)).ToString("F2");
                    print.Append("  合计实收:               ");
                    if (printreceivedMoney.Length < 8)
                    {
                        for (int i = 0; i < 8 - printreceivedMoney.Length; i++)
                        {
                            print.Append(" ");
                        }
                    }
                    print.Append(receivedMoney + "\r\n");
                    if (language == "2")
                    {
                        print.Append("  Total Paid In:          ");
                        if (printreceivedMoney.Length < 8)
                        {
                            for (int i = 0; i < 8 - printreceivedMoney.Length; i++)
                            {
                                print.Append(" ");
                            }
                        }
                        print.Append(receivedMoney + "\r\n");
                    }
                    print.Append("  找零金额:               ");
                    // Change is formatted with two decimals and right-aligned the same way as the
                    // received amount.
                    string printchangeMoney = (Convert.ToDouble(changeMoney)).ToString("F2");
                    if (printchangeMoney.Length < 8)
                    {
                        for (int i = 0; i < 8 - printchangeMoney.Length; i++)
                        {
                            print.Append(" ");
                        }
                    }

                    print.Append(printchangeMoney + "\r\n");

                    if (language == "2")
                    {
                        print.Append("  Give Change:            ");
                        if (printchangeMoney.Length < 8)
                        {
                            for (int i = 0; i < 8 - printchangeMoney.Length; i++)
                            {
                                print.Append(" ");
                            }
                        }

                        print.Append(printchangeMoney + "\r\n");
                    }
                }
                else
                {
                    // Discount totals variant: subtotal from shouldPayMoney, an optional total
                    // discount, receivable from sumMoney, then received and change.
                    print.Append("  品    项:");
                    if ((itemList.Count).ToString().Length < 4)
                    {
                        for (int i = 0; i < 4 - (itemList.Count).ToString().Length; i++)
                        {
                            print.Append(" ");
                        }
                    }
                    print.Append((itemList.Count - packCount).ToString() + "     小 计:");
                    if ((Convert.ToDouble(shouldPayMoney)).ToString("F2").Length < 8)
                    {
                        for (int i = 0; i < 8 - (Convert.ToDouble(shouldPayMoney)).ToString("F2").Length; i++)
                        {
                            print.Append(" ");
                        }
                    }
                    print.Append((Convert.ToDouble(shouldPayMoney)).ToString("F2") + "\r\n");

                    if (language == "2")
                    {
                        print.Append("  Trade Piece:");
                        print.Append((itemList.Count - packCount).ToString() + " Sub Total:");
                        // The loop bound goes to zero or below when the value is 8 or more
                        // characters, so it simply adds nothing.
                        for (int i = 0; i < 8 - (Convert.ToDouble(shouldPayMoney)).ToString("F2").Length; i++)
                        {
                            print.Append(" ");
                        }
                        print.Append((Convert.ToDouble(shouldPayMoney)).ToString("F2") + "\r\n");
                    }

                    // The total discount line appears only when totalDisount is not zero, with a
                    // leading minus: 4.5 prints as "-4.50".
                    if (Convert.ToDouble(totalDisount) != 0)
                    {
                        print.Append("  优惠合计:               ");
                        string printTotalDisount = "-" + Convert.ToDouble(totalDisount).ToString("F2");
                        if (printTotalDisount.Length < 8)
                        {
                            for (int i = 0; i < 8 - printTotalDisount.Length; i++)
                            {
                                print.Append(" ");
                            }
                        }
                        print.Append(printTotalDisount + "\r\n");
                        if (language == "2")
                        {
                            print.Append("  Total Discount:         ");
                            if (printTotalDisount.Length < 8)
                            {
                                for (int i = 0; i < 8 - printTotalDisount.Length; i++)
                                {
                                    print.Append(" ");
                                }
                            }
                            print.Append(printTotalDisount + "\r\n");
                        }
                    }
                    // In this variant sumMoney is labelled as the total receivable, shown after
                    // the discount line.
                    string printshouldPay = (Convert.ToDouble(sumMoney)).ToString("F2");
                    print.Append("  合计应收:               ");
                    if (printshouldPay.Length < 8)
                    {
                        for (int i = 0; i < 8 - printshouldPay.Length; i++)
                        {
                            print.Append(" ");
                        }
                    }

                    print.Append(printshouldPay + "\r\n");
                    if (language == "2")
                    {
                        print.Append("  Total Receivables:      ");
                        if (printshouldPay.Length < 8)
                        {
                            for (int i = 0; i < 8 - printshouldPay.Length; i++)
                            {
                                print.Append(" ");
                            }
                        }

                        print.Append(printshouldPay + "\r\n");
                    }
                    string printreceivedMoney = (Convert.ToDouble(receivedMoney)).ToString("F2");
                    print.Append("  合计实收:               ");
                    if (printreceivedMoney.Length < 8)
                    {
                        for (int i = 0; i < 8 - printreceivedMoney.Length; i++)
                        {
                            print.Append(" ");
                        }
                    }
                    print.Append(receivedMoney + "\r\n");
                    if (language == "2")
                    {
                        print.Append("  Total Paid In:          ");
                        if (printreceivedMoney.Length < 8)
                        {
                            for (int i = 0; i < 8 - printreceivedMoney.Length; i++)
                            {
                                print.Append(" ");
                            }
                        }
                        print.Append(receivedMoney + "\r\n");
                    }

                    print.Append("  找零金额:               ");
                    string printchangeMoney = (Convert.ToDouble(changeMoney)).ToString("F2");
                    if (printchangeMoney.Length < 8)
                    {
                        for (int i = 0; i < 8 - printchangeMoney.Length; i++)
                        {
                            print.Append(" ");
                        }
                    }

                    print.Append(printchangeMoney + "\r\n");
                    if (language == "2")
                    {
                        print.Append("  Give Change:            ");
                        if (printchangeMoney.Length < 8)
                        {
                            for (int i = 0; i < 8 - printchangeMoney.Length; i++)
                            {
                                print.Append(" ");
                            }
                        }

                        print.Append(printchangeMoney + "\r\n");
                    }
                }

                //会员打印
                if (party != null && party.Length != 0)
                {
                    // The member block is printed when party has entries. It reads party[0] to
                    // party[4] in the label order (number, accumulated points, points this time,
                    // discount ratio, discount amount). An array with fewer than five entries
                    // throws and ends in the catch.
                    print.Append("  ------------会员信息------------\r\n");
                    if (language == "2")
                    {
                        print.Append("  --------Member Information------\r\n");
                    }
                    // In English mode, the English label is appended on the same line after the
                    // Chinese one and ends that line. The padded value then falls on the next line
                    // and is printed again on its own line.
                    print.Append("  会员编号:");
                    if (language == "2")
                    {
                        print.Append("  Member Number:\r\n");
                    }
                    // Right-aligns the value by padding to 23 minus its length. A value of 23 or
                    // more characters gets no padding.
                    for (int i = 0; i < 23 - party[0].Length; i++)
                    {
                        print.Append(" ");
                    }
                    print.Append(party[0] + "\r\n");
                    if (language == "2")
                    {
                        print.Append(party[0] + "\r\n");
                    }
                    print.Append("  累计积分:");
                    if (language == "2")
                    {
                        print.Append("  Accumulated Points:\r\n");
                    }
                    for (int i = 0; i < 23 - party[1].Length; i++)
                    {
                        print.Append(" ");
                    }
                    print.Append(party[1] + "\r\n");
                    if (language == "2")
                    {
                        print.Append(party[1] + "\r\n");
                    }
                    print.Append("  本次积分:");
                    if (language == "2")
                    {
                        print.Append("  This Integral:\r\n");
                    }
                    for (int i = 0; i < 23 - party[2].Length; i++)
                    {
                        print.Append(" ");
                    }
                    print.Append(party[2] + "\r\n");
                    if (language == "2")
                    {
                        print.Append(party[2] + "\r\n");
                    }
                    print.Append("  折扣比例:");
                    if (language == "2")
                    {
                        print.Append("  Discount Ratio:\r\n");
                    }
                    for (int i = 0; i < 23 - party[3].Length; i++)
                    {
                        print.Append(" ");
                    }
                    print.Append(party[3] + "\r\n");
                    if (language == "2")
                    {
                        print.Append(party[3] + "\r\n");
                    }
                    print.Append("  优惠金额:");
                    if (language == "2")
                    {
                        print.Append("  Discount Amount:\r\n");
                    }
                    for (int i = 0; i < 23 - party[4].Length; i++)
                    {
                        print.Append(" ");
                    }
                    print.Append(party[4] + "\r\n");
                    if (language == "2")
                    {
                        print.Append(party[4] + "\r\n");
                    }
                }

                // Set by any payment whose payMethodTypeId is PRE_CARD, whatever its status. When
                // there are several, the last one's payNote is kept and printed later as the
                // balance after spending.
                bool hasPreCard = false;//紫燕卡支付记录
                string restPayNote = "";//紫燕卡支付信息

                //支付明细
                print.Append("  ------------支付明细------------\r\n");

                if (language == "2")
                {
                    // This English heading has no two-space margin, unlike the other lines.
                    print.Append("---------Payment Details----------\r\n");
                }

                // The amount paid is maxAmount minus changeAmount, for example 100 - 12.50 =
                // 87.50. It is computed for every payment, but only PMNT_RECEIVED payments are
                // printed.
                for (int i = 0; i < payList.Count; i++)
                {
                    string printshouldPay = (Convert.ToDouble(payList[i].maxAmount) - Convert.ToDouble(payList[i].changeAmount)).ToString("F2");
                    if (payList[i].statusId.Equals("PMNT_RECEIVED"))
                    {
                        print.Append("  ");
                        // The method name is padded to five positions with two spaces per missing
                        // character. The amount is then right-aligned in 9 characters.
                        if (payList[i].payMethod.Length < 5)
                        {
                            print.Append(payList[i].payMethod);
                            for (int j = 0; j < 5 - payList[i].payMethod.Length; j++)
                            {
                                print.Append("  ");
                            }
                        }
                        else
                        {
                            print.Append(payList[i].payMethod);
                        }
                        if (printshouldPay.Length < 9)
                        {
                            for (int j = 0; j < 9 - printshouldPay.Length; j++)
                            {
                                print.Append(" ");
                            }
                            print.Append(printshouldPay + "\r\n");
                        }
                        else
                            print.Append(printshouldPay + "\r\n");


                        if (language == "2")
                        {
                            print.Append("  ");
                            if (payList[i].payMethod.Length < 5)
                            {
                                // The English line shows mobilePayMethodTypeId, or otherName when
                                // that is empty. Its padding is still taken from payMethod's
                                // length.
                                print.Append(string.IsNullOrEmpty(payList[i].mobilePayMethodTypeId) ? payList[i].otherName : payList[i].mobilePayMethodTypeId);
                                for (int j = 0; j < 5 - payList[i].payMethod.Length; j++)
                                {
                                    print.Append("  ");
                                }
                            }
                            else
                            {
                                print.Append(string.IsNullOrEmpty(payList[i].mobilePayMethodTypeId) ? payList[i].otherName : payList[i].mobilePayMethodTypeId);
                            }
                            if (printshouldPay.Length < 9)
                            {
                                for (int j = 0; j < 9 - printshouldPay.Length; j++)
                                {
                                    print.Append(" ");
                                }
                                print.Append(printshouldPay + "\r\n");
                            }
                            else
                                print.Append(printshouldPay + "\r\n");
                        }
                    }

                    if (payList[i].payMethodTypeId == "PRE_CARD")
                    {
                        hasPreCard = true;
                        restPayNote = payList[i].payNote;
                    }
                }

                // Collects each promotion row as {"preferentialName":...,"preferentialAmount":...}
                // followed by a comma.
                StringBuilder promotionbuilder = new StringBuilder();//存储优惠记录
                Dictionary<string, object> parameters = new Dictionary<string, object>();

                //优惠明细
                string selectSql = @" SELECT OD.DOC_ID ,ZPC.FX_CODE,ZPC.FX_NAME,ZPC.FL_REMARK,SUM(OD.PROMO_AMOUNT) AS PROMO_AMOUNT " +
                                    @" FROM ORDER_DISCOUNT  OD   LEFT JOIN PRODUCT_PROMO PP ON PP.PRODUCT_PROMO_ID=OD.PRODUCT_PROMO_ID " +
                                    @" LEFT JOIN ZDEV_PARAM_CONTENT ZPC ON ZPC.FL_CODE='1022' AND  ZPC.FX_CODE=PP.PRODUCT_PROMO_TEAM_TYPE " +
                                    @" WHERE   OD.DOC_ID='" + (serialNum ?? "").Replace("'", "''") + @"' " +
                                    @" GROUP BY   OD.DOC_ID ,ZPC.FX_CODE,ZPC.FL_REMARK,ZPC.FX_NAME ORDER BY ZPC.FX_CODE " +
                                    @" ";
                 // The query sums PROMO_AMOUNT from ORDER_DISCOUNT for this order, grouped by
                 // promotion type, and takes the type's names from ZDEV_PARAM_CONTENT rows with
                 // FL_CODE '1022'. The LEFT JOINs keep discounts with no matching type, whose name
                 // columns come back NULL. Quotes in serialNum are doubled, and the parameters
                 // dictionary is passed empty.
                 DataBase dataBase=new DataBase();
                 DataTable dt = dataBase.GetDataTable(selectSql, parameters);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in dt.Rows)
                        {
                            // The section heading is appended inside the loop, so an order with
                            // three promotion rows prints it three times.
                            print.Append("  ------------优惠明细------------\r\n"); 
                             if (language == "2")
                             {
                                 print.Append("  --------Discount Details--------\r\n");
                             }
                          // NULL columns from the LEFT JOIN become "" through ToString. An empty
                          // FX_NAME is printed as a custom whole-order discount.
                          string translatedName=  dr["FX_NAME"].ToString();
                          string name2 = dr["FL_REMARK"].ToString();
                          // The summed amount is printed with two decimals and no minus sign.
                          string prinpromoAmount = Convert.ToDecimal(dr["PROMO_AMOUNT"]).ToString("F2");
                            // English mode prints two lines with the same amount: FX_NAME, then
                            // FL_REMARK.
                            if (language == "2")
                            {
                                if (translatedName != "")
                                {
                                    print.Append("  " + translatedName + "              " + prinpromoAmount + "\r\n");
                                    print.Append("  " + name2 + "   " + prinpromoAmount + "\r\n");
                                }
                                else
                                {
                                    print.Append("  自定义整单折扣            " + prinpromoAmount + "\r\n");
                                    print.Append("  Custom Discount         " + prinpromoAmount + "\r\n");
                                }
                            }
                            else
                            {
                                if (translatedName != "")
                                {
                                    print.Append("  " + translatedName + "              " + prinpromoAmount + "\r\n");
                                }
                                else
                                {
                                    print.Append("  自定义整单折扣            " +prinpromoAmount + "\r\n");
                                }
                            }
                            promotionbuilder.Append("{");
                            promotionbuilder.Append("\"preferentialName\":\"" + translatedName + "\",\"preferentialAmount\":\"" + prinpromoAmount + "\"},");
                        }
                    }

                    // Closes the payment and promotion part. It is printed even when the query
                    // returns no rows.
                    print.Append("  --------------------------------\r\n");

                    // Flavour notes are printed only outside English mode. When flCode is "15",
                    // the notes use the "放:" label. Otherwise only the listed product ids are
                    // shown, with the "不放:" label.
                    if (language != "2")
                    {
                        seasoningRatio = Convert.ToInt32(getSeasoningRatio()); //调味料
                        if (SystemCommon.flCode == "15")
                        {
                            List<SaleItem> list = (from s in itemList where (s.attrName4 != null || s.attrName3 != "" || s.attrName3 != null) select s).ToList<SaleItem>();
                            if (list != null && list.Count > 0)
                            {
                                print.Append("  ------------口味类型------------");
                                for (int j = 0; j < list.Count; j++)
                                {
                                    // The attrName4 line ends with "\r\n  ", so the attrName3 list
                                    // starts on a new indented line. Without attrName4, the list
                                    // continues the current line.
                                    if (list[j].attrName4 != null && list[j].attrName4.ToString() != "")
                                    {
                                        print.Append("\r\n  " + list[j].productName + "口味" + ":" + list[j].attrName4 + "\r\n  ");
                                    }
                                    if ((list[j].attrName3 ?? "").Length > 0)
                                    {
                                        print.Append("放:");
                                        string newString = string.Empty;
                                        // A trailing comma is trimmed before splitting, and a new
                                        // line starts before every fifth index after the first.
                                        // For example, "a,b,c,d,e,f," becomes "a,b,c,d,e,\r\n  f"
                                        // after the final trim.
                                        string[] arrStr = list[j].attrName3.TrimEnd(',').Split(',');
                                        for (int arrStrIndex = 0; arrStrIndex < arrStr.Length; arrStrIndex++)
                                        {
                                            if (arrStrIndex == 0 || arrStrIndex % 5 != 0)
                                            {
                                                newString = newString + arrStr[arrStrIndex] + ",";
                                            }
                                            else
                                            {
                                                newString = newString + "\r\n  " + arrStr[arrStrIndex] + ",";
                                            }

                                        }
                                        print.Append(newString.TrimEnd(','));
                                    }
                                }
                                print.Append("\r\n");
                                print.Append("  --------------------------------\r\n");
                            }
                        }
                        else
                        {
                            // Rendered the same way as the other branch, but only for items with
                            // one of these productId values, and with the "不放:" label.
                            List<SaleItem> list = (from w in itemList where w.productId == "10003" || w.productId == "1010254" || w.productId == "10004" || w.productId == "10445" || w.productId == "10491" || w.productId == "10488" select w).ToList();
                            if (list != null && list.Count > 0)
                            {
                                print.Append("  ------------口味类型------------");
                                for (int j = 0; j < list.Count; j++)
                                {
                                    if (list[j].attrName4 != null && list[j].attrName4.ToString() != "")
                                    {
                                        print.Append("\r\n  " + list[j].productName + "口味" + ":" + list[j].attrName4 + "\r\n  ");
                                    }
                                    if ((list[j].attrName3 ?? "").Length > 0)
                                    {
                                        print.Append("不放:");
                                        string newString = string.Empty;
                                        string[] arrStr = list[j].attrName3.TrimEnd(',').Split(',');
                                        for (int arrStrIndex = 0; arrStrIndex < arrStr.Length; arrStrIndex++)
                                        {
                                            if (arrStrIndex == 0 || arrStrIndex % 5 != 0)
                                            {
                                                newString = newString + arrStr[arrStrIndex] + ",";
                                            }
                                            else
                                            {
                                                newString = newString + "\r\n  " + arrStr[arrStrIndex] + ",";
                                            }

                                        }
                                        print.Append(newString.TrimEnd(','));
                                    }
                                }
                                print.Append("\r\n");
                                print.Append("  --------------------------------\r\n");
                            }
                        }
                    }
                    // The middle ad is printed only when it contains at least one non-space
                    // character.
                    if ((printAdMessage1 ?? "").Length > 0) //小票中部广告
                    {
                        string reg = printAdMessage1.Replace(" ", string.Empty);
                        if (reg.Length > 0)
                        {
                            print.Append("  --------------------------------\r\n");
                            StringBuilder sb = new StringBuilder(printAdMessage1);
                            // Each '*' marks a line break: "\r\n" is inserted right after it, and
                            // i moves to the insert point so the loop steps past the inserted
                            // pair.
                            for (int i = 0; i < sb.Length; i++)
                            {
                                if (sb[i] == '*')
                                {
                                    sb.Insert(i = i + 1, "\r\n");  //插入换行符
                                }
                            }
                            // printAdMessage1 is overwritten with the converted text. The stars
                            // are then removed and the first two characters dropped: "*AB*CD"
                            // becomes "*\r\nAB*\r\nCD", then "\r\nAB\r\nCD", then "AB\r\nCD".
                            printAdMessage1 = sb.ToString();
                            printAdMessage1 = printAdMessage1.Replace("*", string.Empty);
                            printAdMessage1 = printAdMessage1.Substring(2, printAdMessage1.Length - 2);
                            List<string> newprintMessages = printAdMessage1.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList<string>();
                            // Drops empty pieces, such as the ones left by "**" or a trailing '*'.
                            newprintMessages = newprintMessages.Where(s => !string.IsNullOrEmpty(s))
                                 .ToList<string>();
                            for (int i = 0; i < newprintMessages.Count; i++)
                            {
                                string print1 = newprintMessages[i];
                                // Rounds length / 16 up to count the 16-character chunks. A
                                // 35-character line gives 2 with remainder 3, so three lines of
                                // 16, 16 and 3. A line of 16 or fewer characters is printed whole.
                                int getLength = print1.Length / 16;
                                if (print1.Length % 16 > 0)
                                {
                                    getLength++;
                                }
                                if (getLength > 1)
                                {
                                    for (int j = 0; j < getLength; j++)
                                    {
                                        print.Append("  " + new string(print1.Skip(j * 16).Take(16).ToArray()) + "\r\n");
                                    }
                                }
                                else
                                {
                                    print.Append("  " + print1 + "\r\n");
                                }
                            }
                        }
                    }


                // The card block is printed only when a PRE_CARD payment was seen. It shows that
                // payment's payNote as the remaining balance.
                if (hasPreCard)
                {
                    print.Append("  ----------紫燕卡信息----------\r\n");
                    if (language == "2")
                    {
                        print.Append("  -------Dalmedex Card Information------\r\n");
                    }
                    print.Append("  消费后余额:" + restPayNote + "\r\n");
                    if (language == "2")
                    {
                        print.Append("  balance:" + restPayNote + "\r\n");
                    }
                }

                print.Append("  --------------------------------\r\n");

                if (language == "2")
                {
                    print.Append("  Telephone:" + phoneNum + "\r\n");
                }
                else
                {
                    print.Append("  客服电话:" + phoneNum + "\r\n");
                }
                // Member balance is shown only when memberLeftMoney is not "" and is above zero.
                // Non-numeric text throws and ends in the catch.
                if (memberLeftMoney != "" && Convert.ToDecimal(memberLeftMoney) > 0)
                {
                    if (language == "2")
                    {
                        print.Append("  Member Balance:" + memberLeftMoney + "\r\n");
                    }
                    else
                    {
                        print.Append("  会员余额:" + memberLeftMoney + "\r\n");
                    }
                }


                // PRINT_NUM counts how many times this order has been printed. A value above 1
                // marks the receipt as a reprint with the total count. An empty or NULL value
                // counts as 0.
                string imessageSql = "SELECT PRINT_NUM FROM ORDER_HEADER WHERE ORDER_ID = '" + (serialNum ?? "").Replace("'", "''") + "'";
                DataBase database = new DataBase();
                DataRow drInfo = database.GetDataRow(imessageSql);
                // The "0" prefix turns "3" into "03", which is 3, and a NULL or empty value into
                // "0". The reprint notice has no line break after it.
                if (drInfo != null && Convert.ToInt16("0" + drInfo["PRINT_NUM"]?.ToString()) > 1)
                {
                    print.Append("  此小票为重打小票，合计打印" + drInfo["PRINT_NUM"].ToString() + "次");
                }

                // The tail ad uses the same '*' line-break and 16-character wrapping steps as the
                // middle ad, and it overwrites printAdMessage.
                if ((printAdMessage ?? "").Length > 0) //小票尾部广告
                {
                    string reg_1 = printAdMessage.Replace(" ", string.Empty);
                    if (reg_1.Length > 0)
                    {
                        print.Append("  --------------------------------\r\n");
                        StringBuilder sb = new StringBuilder(printAdMessage);
                        for (int i = 0; i < sb.Length; i++)
                        {
                            if (sb[i] == '*')
                            {
                                sb.Insert(i = i + 1, "\r\n");  //插入换行符
                            }
                        }
                        printAdMessage = sb.ToString();
                        printAdMessage = printAdMessage.Replace("*", string.Empty);
                        printAdMessage = printAdMessage.Substring(2, printAdMessage.Length - 2);
                        List<string> printMessages = printAdMessage.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList<string>();
                        printMessages = printMessages.Where(s => !string.IsNullOrEmpty(s))
                             .ToList<string>();
                        for (int i = 0; i < printMessages.Count; i++)
                        {
                            string print1 = printMessages[i];
                            int getLength = print1.Length / 16;
                            if (print1.Length % 16 > 0)
                            {
                                getLength++;
                            }
                            if (getLength > 1)
                            {
                                for (int j = 0; j < getLength; j++)
                                {
                                    print.Append("  " + new string(print1.Skip(j * 16).Take(16).ToArray()) + "\r\n");
                                }
                            }
                            else
                            {
                               print.Append("  " + print1 + "\r\n");
                            }
                        }
                    }
                }

                // This fixed footer is added for every flCode except "15" and "13".
                if (SystemCommon.flCode != "15" && SystemCommon.flCode != "13")
                {
                    //常规
                    print.Append("  --------------------------------\r\n");
                    print.Append("  *订单是获取发票及退款的唯一凭证！\r\n");
                    print.Append("  --------------------------------\r\n");
                    print.Append("            400-000-0000\r\n");
                    print.Append("         -全国统一服务电话-\r\n");
                    print.Append("  --------------------------------\r\n");
                    print.Append("      安*心*卤*菜*值*得*信*赖\r\n");
                }
                //常规
                print.Append("  --------------------------------\r\n");

                // For language "3", the whole text goes through SCtoTC. Both branches call
                // BeginPrint(8) before the text is assigned.
                if (language == "3")
                {
                    BeginPrint(8);
                    printTextStr = SCtoTC(print.ToString()).ToString();
                }
                else
                {
                    BeginPrint(8);
                    printTextStr = print.ToString();
                }

            }
            catch (Exception exception)
            {
                // Only the exception message is logged. The dialog asks the user to check the
                // printer driver and log in again, and the caller receives "".
                logger.Error("PrintTicket printTicket exception:" + exception.Message);
                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
            }
            return printTextStr;
        }
    }
}
