/*
 * Builds the plain-text body of a sale receipt from order state held in static fields of
 * PrintTicket, and returns it as one string of CRLF-terminated lines. SaleOrderPrint first reads
 * the cashier and print flags and loads the title and advert text through DbBLL. It then appends,
 * in order: the header, item lines in one of two column layouts, totals, a member block, received
 * payments, promotion rows queried from ORDER_DISCOUNT, flavour notes, adverts, balances, a
 * reprint notice and a footer. Most lines are written in Chinese and, when language is "2",
 * followed by an English copy; language "3" sends the finished text through SCtoTC. Any exception
 * is logged, a dialog is shown and an empty string is returned.
 */
using PosCommons.CommonMethod;
using PosCommons.Database.BLL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.UserModel;
using PosCommons.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        /// <summary>
        /// 打印小票  
        /// </summary>
        /// <returns></returns>
        public static string SaleOrderPrint()
        {
            // Assigned only in the last step, after all text is built, so an exception thrown
            // anywhere before that makes the method return this empty string.
            string printMsg = "";//打印的内容
            try
            {
                // Runs before any text is built; every later branch that tests language reads the
                // field after this call.
                getPosLanguage();

                #region 获取收银员相关和打印参数相关

                // Each null is replaced with a default: the two identifiers become "" and the four
                // flags become "0". For isPrintDiscount, "0" selects the layout without a discount
                // column; for isPrintSale, "0" selects the shorter totals block.
                cashierId = (UserLoginModel.USER_LOGIN_ID == null ? "" : UserLoginModel.USER_LOGIN_ID);
                phoneNum = (UserLoginModel.PRINT_TEL == null ? "" : UserLoginModel.PRINT_TEL);
                isPrintMaling = (isPrintParameter.isPrintMaling == null ? "0" : isPrintParameter.isPrintMaling);
                isPrintDiscount = (isPrintParameter.isPrintDiscount == null ? "0" : isPrintParameter.isPrintDiscount);
                isPrintRound = (isPrintParameter.isPrintRound == null ? "0" : isPrintParameter.isPrintRound);
                isPrintSale = (isPrintParameter.isPrintSale == null ? "0" : isPrintParameter.isPrintSale);

                #endregion

                #region 获取小票标题和广告信息

                // Fills printAdMessage, printTitle and printAdMessage1 for storeId through ref.
                // The two advert strings are printed near the end of the receipt, where they are
                // also rewritten in place.
                DbBLL.getPrintMessage(storeId, ref printAdMessage, ref printTitle, ref printAdMessage1);

                #endregion

                #region 小票拼接

                //农批小票拼接
                StringBuilder salePrintMsg = new StringBuilder();

                // Header block: store name, then the optional pickup number, cashier and scale,
                // order number and print time.
                salePrintMsg.Append("  " + productStoreName + "\r\n");
                // A pickup number is printed unless isPrintParameter.tbPrintName is "不打印" or "1".
                if (isPrintParameter.tbPrintName != "不打印" && isPrintParameter.tbPrintName != "1") salePrintMsg.Append(language == "2" ? ("  Pickup number:" + serialNo.ToString() + "\r\n") : ("  取餐号:" + serialNo.ToString() + "\r\n"));

                // In the English line the scale number is labelled Pos; the Chinese and English
                // variants replace each other here rather than both being printed.
                salePrintMsg.Append(language == "2" ? ("  Service:" + cashierId + "          Pos:" + scaleId + "\r\n") : ("  收银员:" + cashierId + "          秤号:" + scaleId + "\r\n"));
                salePrintMsg.Append(language == "2" ? ("  Order No:" + serialNum + "\r\n") : ("  流水编号:" + serialNum + "\r\n"));
                // The date part joins the numeric Year, Month and Day with no padding, so month
                // and day have no leading zero. It is followed by the culture's long time string.
                String printTime = System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Day.ToString() + " " + System.DateTime.Now.ToLongTimeString().ToString();
                salePrintMsg.Append(language == "2" ? ("  Print Time:" + printTime + "\r\n") : ("  打印时间:" + printTime + "\r\n"));

                // Formatted once with two decimals and reused by both totals blocks; for example,
                // a sumMoney of 35.5 becomes "35.50".
                string sumMoneys = Convert.ToDouble(sumMoney).ToString("F2");

                // Counts PACKING items, which get no item line. The totals subtract this count
                // from itemList.Count to show the number of printed items. The count starts at
                // zero in either layout branch.
                int processPrintCount = 0;   //加工品打印
                // A value of "0" puts unit price, quantity and paid amount on one line under the
                // name line. Any other value puts the price on the name line and quantity, amount
                // and discount on the next.
                if (isPrintDiscount == "0")
                {
                    salePrintMsg.Append("  --------------销售--------------\r\n");
                    if (language == "2") salePrintMsg.Append("  --------------Sale--------------\r\n");
                    salePrintMsg.Append("  品名          编码       \r\n");
                    if (language == "2") salePrintMsg.Append("  Name          Code       \r\n");
                    salePrintMsg.Append("      单价    数量/重量      金额  \r\n");
                    if (language == "2") salePrintMsg.Append("   Unit Price    Qty      Amount  \r\n");
                    salePrintMsg.Append("  --------------------------------\r\n");

                    for (int i = 0; i < itemList.Count; i++)
                    {
                        // A PACKING item is counted and skipped. productTypeId must not be null
                        // here, or Equals throws and the catch below discards the whole receipt.
                        if (itemList[i].productTypeId.Equals("PACKING"))
                        {
                            processPrintCount++;
                            continue;
                        }
                        #region 正常打印

                        // The name is followed by attrName6 in parentheses when that field is
                        // non-empty; both count toward the padding width below.
                        salePrintMsg.Append("  " + itemList[i].productName);

                        string attrName6 = "";
                        if (!string.IsNullOrEmpty(itemList[i].attrName6))
                        {
                            attrName6 = "(" + itemList[i].attrName6 + ")";
                            salePrintMsg.Append(attrName6);
                        }

                        // Pads the name part to six characters, adding two spaces per missing
                        // character before the product code. Example: a two-character name with no
                        // attrName6 gets 4 passes, so 8 spaces. A name part of six or more
                        // characters gets no padding.
                        if ((itemList[i].productName.Length + attrName6.Length) < 6)   //名称为3个字加'('+')'
                        {
                            for (int j = 0; j < (6 - itemList[i].productName.Length - attrName6.Length); j++)
                            {
                                salePrintMsg.Append("  ");
                            }
                        }
                        salePrintMsg.Append("  " + itemList[i].productId + "\r\n");
                        // In English mode the alternate name goes on its own lines, in chunks of
                        // at most 30 characters. A 70-character name prints as 30, 30 and then the
                        // remaining 10.
                        if (language == "2")
                        {
                            if (itemList[i].otherName != null)
                            {
                                if (itemList[i].otherName.Length > 30)
                                {
                                    while (itemList[i].otherName.Length > 30)
                                    {
                                        salePrintMsg.Append("  " + itemList[i].otherName.Substring(0, 30) + "\r\n");
                                        // Writes the shortened remainder back to the item, so
                                        // after this loop the item's otherName holds only its last
                                        // chunk of 30 or fewer characters.
                                        itemList[i].otherName = itemList[i].otherName.Substring(30);
                                    }
                                }
                                // Skips the append when the remainder is empty, which happens when
                                // otherName is empty or an exact multiple of 30 characters long.
                                if (itemList[i].otherName.Length > 0) salePrintMsg.Append("  " + itemList[i].otherName + "\r\n");    
                            }

                        }                       
                        salePrintMsg.Append("  ");

                        // Right-aligns the price in 8 columns: 12.5 becomes "12.50", which is 5
                        // long, so 3 spaces go first. Values of 8 or more characters are appended
                        // unpadded and push the later columns right.
                        string unitPrice = itemList[i].unitPrice.ToString("F2");
                        if (unitPrice.Length < 8)
                        {
                            for (int j = 0; j < (8 - unitPrice.Length); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                            salePrintMsg.Append(unitPrice);
                        }
                        else
                        {
                            salePrintMsg.Append(unitPrice);
                        }

                        salePrintMsg.Append("      ");

                        // Quantity or weight uses three decimals and is right-aligned in 8 columns
                        // the same way; 1.25 prints as "   1.250".
                        string saleNum = itemList[i].saleNum.ToString("F3");
                        if (saleNum.Length < 8)
                        {
                            for (int j = 0; j < 8 - (saleNum.Length); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                            salePrintMsg.Append(saleNum);
                        }
                        else
                        {
                            salePrintMsg.Append(saleNum);
                        }

                        salePrintMsg.Append("  ");

                        string realPaySelected = Convert.ToDouble(itemList[i].realPay).ToString("F2");
                        if (realPaySelected.Length < 8)
                        {
                            for (int j = 0; j < (8 - realPaySelected.Length); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                            salePrintMsg.Append(realPaySelected + "\r\n");
                        }
                        else
                        {
                            salePrintMsg.Append(realPaySelected + "\r\n");
                        }
                        // A non-zero tare adds a line with the deducted tare in kilograms; in this
                        // layout that line has no English copy.
                        if (itemList[i].proTare != 0)
                        {
                            salePrintMsg.Append("  已去皮重(kg)" + itemList[i].proTare.ToString("F3") + "\r\n");
                        }
                        #endregion
                    }

                    salePrintMsg.Append("  --------------------------------\r\n");
                }
                else
                {
                    // Discount layout header: name, code and unit price on the first line;
                    // quantity, amount and discount on the second.
                    salePrintMsg.Append("  --------------销售--------------\r\n");
                    if (language == "2") salePrintMsg.Append("  --------------Sale--------------\r\n");
                    salePrintMsg.Append("  品名        编码       单价\r\n");
                    if (language == "2") salePrintMsg.Append("  Name        Code     Unit Price\r\n");
                    salePrintMsg.Append("  数量/重量    金额          优惠  \r\n");
                    if (language == "2") salePrintMsg.Append("  Qty         Amount     Discount\r\n");
                    salePrintMsg.Append("  --------------------------------\r\n");

                    // Reset so that only PACKING items met in this loop are subtracted from the
                    // item count.
                    processPrintCount = 0;

                    for (int i = 0; i < itemList.Count; i++)
                    {
                        if (itemList[i].productTypeId.Equals("PACKING"))
                        {
                            processPrintCount++;
                            continue;
                        }
                        #region 正常打印
                        //商品名称处理
                        salePrintMsg.Append("  " + itemList[i].productName);

                        string attrName6 = "";
                        if (!string.IsNullOrEmpty(itemList[i].attrName6))
                        {
                            attrName6 = "(" + itemList[i].attrName6 + ")";
                            salePrintMsg.Append(attrName6);
                        }

                        if ((itemList[i].productName.Length + attrName6.Length) < 6)   //名称为3个字加'('+')'
                        {
                            for (int j = 0; j < (6 - itemList[i].productName.Length - attrName6.Length); j++)
                            {
                                salePrintMsg.Append("  ");
                            }
                        }

                        // In this layout the product code ends without a line break, and the unit
                        // price follows on the same line.
                        salePrintMsg.Append("  " + itemList[i].productId);

                        // Right-aligns the price in 10 columns after the code; 8.8 gives "8.80"
                        // with 6 leading spaces, then the line ends.
                        string unitPrice = itemList[i].unitPrice.ToString("F2");
                        if (unitPrice.Length < 10)
                        {
                            for (int j = 0; j < (10 - unitPrice.Length); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                            salePrintMsg.Append(unitPrice + "\r\n");
                        }
                        else
                        {
                            salePrintMsg.Append(unitPrice + "\r\n");
                        }

                        // Here the English alternate name is printed after the name line and
                        // before the quantity line, using the same 30-character chunking, which
                        // also shortens otherName on the item.
                        if (language == "2")
                        {
                            if (itemList[i].otherName != null)
                            {
                                if (itemList[i].otherName.Length > 30)
                                {
                                    while (itemList[i].otherName.Length > 30)
                                    {
                                        salePrintMsg.Append("  " + itemList[i].otherName.Substring(0, 30) + "\r\n");
                                        itemList[i].otherName = itemList[i].otherName.Substring(30);
                                    }

                                }
                                if (itemList[i].otherName.Length > 0) salePrintMsg.Append("  " + itemList[i].otherName + "\r\n");   
                            }

                        }
                        salePrintMsg.Append("  ");

                        // Quantity or weight with three decimals, right-aligned in 8 columns,
                        // followed by five spaces before the amount.
                        string saleNum = itemList[i].saleNum.ToString("F3");
                        if (saleNum.Length < 8)
                        {
                            for (int j = 0; j < 8 - (saleNum.Length); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                            salePrintMsg.Append(saleNum);
                        }
                        else
                        {
                            salePrintMsg.Append(saleNum);
                        }

                        salePrintMsg.Append("     ");

                        // The amount in this layout is shouldPay minus malingAmount, not realPay.
                        // Example: shouldPay 20.37 and malingAmount 0.37 print "20.00",
                        // right-aligned in 7 columns.
                        string realPay = (itemList[i].shouldPay - itemList[i].malingAmount).ToString("F2");

                        if (realPay.Length < 7)
                        {
                            for (int j = 0; j < (7 - realPay.Length); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                            salePrintMsg.Append(realPay);
                        }
                        else
                        {
                            salePrintMsg.Append(realPay);
                        }
                        salePrintMsg.Append("    ");

                        string discount = "";
                        // attrName1 is read as a second discount amount and added to
                        // discountAmount. It must hold a decimal: null or an empty string counts
                        // as 0, but other text throws and loses the whole receipt. The minus sign
                        // appears only when the sum is not zero.
                        decimal attrDiscount = string.IsNullOrEmpty(itemList[i].attrName1) ? 0 : Convert.ToDecimal(itemList[i].attrName1);
                        // Example: discountAmount 1.5 and attrName1 "0.5" give "-2.00", padded to
                        // "   -2.00". When both are zero, "0.00" is printed without a sign.
                        if (itemList[i].discountAmount != 0 || attrDiscount != 0) discount = "-" + (itemList[i].discountAmount + attrDiscount).ToString("F2");
                        else discount = (itemList[i].discountAmount + attrDiscount).ToString("F2");
                        if (discount.Length < 8)
                        {
                            for (int j = 0; j < (8 - discount.Length); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                            salePrintMsg.Append(discount + "\r\n");
                        }
                        else
                        {
                            salePrintMsg.Append(discount + "\r\n");
                        }
                        // In this layout a non-zero tare also gets an English copy when language
                        // is "2".
                        if (itemList[i].proTare != 0)
                        {
                            salePrintMsg.Append("  已去皮重(kg)" + itemList[i].proTare.ToString("F3") + "\r\n");
                            if (language == "2") salePrintMsg.Append("  Tare removed(kg)" + itemList[i].proTare.ToString("F3") + "\r\n");
                        }
                        #endregion
                    }


                    salePrintMsg.Append("  --------------------------------\r\n");
                }


                #region  隐藏/显示小票收款金额

                // isPrintSale "0" prints the item count, a subtotal from sumMoneys, the amount
                // received and the change. Any other value prints a subtotal from shouldPayMoney,
                // a total-discount line when non-zero, receivables from sumMoneys, then the amount
                // received and the change.
                if (isPrintSale == "0")
                {
                    salePrintMsg.Append("  品    项:");
                    // The padding before the count is based on the digits of itemList.Count, while
                    // the number printed excludes PACKING items. With 12 items, 2 of them PACKING,
                    // it pads for "12" with 2 spaces and prints 10.
                    if (itemList.Count.ToString().Length < 4)
                    {
                        for (int i = 0; i < (4 - (itemList.Count.ToString().Length)); i++)
                        {
                            salePrintMsg.Append(" ");
                        }
                    }

                    salePrintMsg.Append((itemList.Count - processPrintCount).ToString() + "     小 计:");
                    // The subtotal is right-aligned in 8 columns after the label; "35.50" gets 3
                    // leading spaces.
                    if (sumMoneys.Length < 8)
                    {
                        for (int i = 0; i < (8 - (sumMoneys).Length); i++)
                        {
                            salePrintMsg.Append(" ");
                        }
                    }
                    salePrintMsg.Append(sumMoneys + "\r\n");

                    // The English copy has no padding before the count, only before the subtotal.
                    if (language == "2")
                    {
                        salePrintMsg.Append("  Trade Piece:");
                        salePrintMsg.Append((itemList.Count - processPrintCount).ToString() + " Sub Total:");
                        if (sumMoneys.Length < 8)
                        {
                            for (int i = 0; i < (8 - (sumMoneys).Length); i++)
                            {
                                salePrintMsg.Append(" ");
                            }
                        }
                        salePrintMsg.Append(sumMoneys + "\r\n");
                    }                    

                    // The padding width comes from the two-decimal form of receivedMoney, while
                    // the value appended on the line is receivedMoney itself.
                    string receivedMoneyStr = Convert.ToDouble(receivedMoney).ToString("F2");

                    salePrintMsg.Append("  合计实收:               ");
                    if (receivedMoneyStr.Length < 8)
                    {
                        for (int j = 0; j < (8 - (receivedMoneyStr.Length)); j++)
                        {
                            salePrintMsg.Append(" ");
                        }
                    }
                    salePrintMsg.Append(receivedMoney + "\r\n");

                    if (language == "2")
                    {
                        salePrintMsg.Append("  Total Paid In:          ");
                        if (receivedMoneyStr.Length < 8)
                        {
                            for (int j = 0; j < (8 - (receivedMoneyStr.Length)); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                        }
                        salePrintMsg.Append(receivedMoney + "\r\n");
                    }
                    salePrintMsg.Append("  找零金额:               ");

                    // Change is both measured and printed in its two-decimal form, right-aligned
                    // in 8 columns after the label.
                    string changeMoneyStr = Convert.ToDouble(changeMoney).ToString("F2");

                    if (changeMoneyStr.Length < 8)
                    {
                        for (int j = 0; j < (8 - (changeMoneyStr.Length)); j++)
                        {
                            salePrintMsg.Append(" ");
                        }
                    }
                    salePrintMsg.Append(changeMoneyStr + "\r\n");

                    if (language == "2")
                    {
                        salePrintMsg.Append("  Give Change:            ");
                        if (changeMoneyStr.Length < 8)
                        {
                            for (int j = 0; j < (8 - (changeMoneyStr.Length)); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                        }
                        salePrintMsg.Append(changeMoneyStr + "\r\n");
                    }
                }
                else
                {
                    salePrintMsg.Append("  品    项:");
                    if (itemList.Count.ToString().Length < 4)
                    {
                        for (int i = 0; i < (4 - (itemList.Count.ToString().Length)); i++)
                        {
                            salePrintMsg.Append(" ");
                        }
                    }

                    salePrintMsg.Append((itemList.Count - processPrintCount).ToString() + "     小 计:");
                    // shouldPayMoney is formatted anew at each use rather than stored. The
                    // subtotal is padded to 8 columns the same way as in the other branch.
                    if (Convert.ToDouble(shouldPayMoney).ToString("F2").Length < 8)
                    {
                        for (int i = 0; i < (8 - (Convert.ToDouble(shouldPayMoney).ToString("F2").Length)); i++)
                        {
                            salePrintMsg.Append(" ");
                        }
                    }
                    salePrintMsg.Append(Convert.ToDouble(shouldPayMoney).ToString("F2") + "\r\n");
                    if (language == "2")
                    {
                        salePrintMsg.Append("  Trade Piece:");
                        salePrintMsg.Append((itemList.Count - processPrintCount).ToString() + " Sub Total:");
                        // This copy pads without a length check. When the text is 8 or more
                        // characters long the loop bound is zero or negative and the loop does not
                        // run, so the output is the same.
                        for (int i = 0; i < (8 - (Convert.ToDouble(shouldPayMoney).ToString("F2").Length)); i++)
                        {
                            salePrintMsg.Append(" ");
                        }
                        salePrintMsg.Append(Convert.ToDouble(shouldPayMoney).ToString("F2") + "\r\n");
                    }

                    // Printed only when totalDisount is non-zero, and always with a leading minus:
                    // 3.2 prints "-3.20" with 3 leading spaces.
                    if (Convert.ToDouble(totalDisount) != 0)
                    {
                        salePrintMsg.Append("  优惠合计:               ");
                        string Total_Disount_Str = ("-" + Convert.ToDouble(totalDisount).ToString("F2"));
                        if (Total_Disount_Str.Length < 8)
                        {
                            for (int j = 0; j < (8 - (Total_Disount_Str.Length)); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                        }
                        salePrintMsg.Append(Total_Disount_Str + "\r\n");
                        if (language == "2")
                        {
                            salePrintMsg.Append("  Total Discount:         ");
                            if (Total_Disount_Str.Length < 8)
                            {
                                for (int j = 0; j < (8 - (Total_Disount_Str.Length)); j++)
                                {
                                    salePrintMsg.Append(" ");
                                }
                            }
                            salePrintMsg.Append(Total_Disount_Str + "\r\n");
                        }
                    }

                    // sumMoneys already carries two decimals. The round trip through double gives
                    // the same text for ordinary amounts, e.g. "35.50" to 35.5 and back to
                    // "35.50".
                    string shouldMoneyStr = Convert.ToDouble(sumMoneys).ToString("F2");

                    salePrintMsg.Append("  合计应收:               ");
                    if (shouldMoneyStr.Length < 8)
                    {
                        for (int j = 0; j < 8 - (shouldMoneyStr.Length); j++)
                        {
                            salePrintMsg.Append(" ");
                        }
                    }
                    salePrintMsg.Append(shouldMoneyStr + "\r\n");

                    if (language == "2")
                    {
                        salePrintMsg.Append("  Total Receivables:      ");
                        if (shouldMoneyStr.Length < 8)
                        {
                            for (int j = 0; j < 8 - (shouldMoneyStr.Length); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                        }
                        salePrintMsg.Append(shouldMoneyStr + "\r\n");
                    }
                    // As in the other branch, padding is measured on the two-decimal form while
                    // receivedMoney is appended as it stands.
                    string receivedMoneyStr = Convert.ToDouble(receivedMoney).ToString("F2");

                    salePrintMsg.Append("  合计实收:               ");
                    if (receivedMoneyStr.Length < 8)
                    {
                        for (int j = 0; j < (8 - (receivedMoneyStr.Length)); j++)
                        {
                            salePrintMsg.Append(" ");
                        }
                    }
                    salePrintMsg.Append(receivedMoney + "\r\n");

                    if (language == "2")
                    {
                        salePrintMsg.Append("  Total Paid In:          ");
                        if (receivedMoneyStr.Length < 8)
                        {
                            for (int j = 0; j < (8 - (receivedMoneyStr.Length)); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                        }
                        salePrintMsg.Append(receivedMoney + "\r\n");
                    }
                    salePrintMsg.Append("  找零金额:               ");

                    string changeMoneyStr = Convert.ToDouble(changeMoney).ToString("F2");

                    if (changeMoneyStr.Length < 8)
                    {
                        for (int j = 0; j < (8 - (changeMoneyStr.Length)); j++)
                        {
                            salePrintMsg.Append(" ");
                        }
                    }
                    salePrintMsg.Append(changeMoneyStr + "\r\n");

                    if (language == "2")
                    {
                        salePrintMsg.Append("  Give Change:            ");
                        if (changeMoneyStr.Length < 8)
                        {
                            for (int j = 0; j < (8 - (changeMoneyStr.Length)); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                        }
                        salePrintMsg.Append(changeMoneyStr + "\r\n");
                    }
                }

                #endregion

                #region vip会员信息打印
                // Runs for a non-empty party array and reads indexes 0 to 4, so the array needs at
                // least five entries; with fewer, the exception discards the receipt. By the
                // labels, these are member number, accumulated points, points this time, discount
                // ratio and discount amount.
                if (party != null && party.Length != 0)
                {
                    salePrintMsg.Append("  ------------会员信息------------\r\n");
                    if (language == "2") salePrintMsg.Append("  --------Member Information------\r\n");
                    salePrintMsg.Append("  会员编号:");
                    if (language == "2") salePrintMsg.Append("  Member Number:\r\n");
                    // Right-aligns each value so that label and value fill the line: 23 minus the
                    // value length, e.g. a 10-character number gets 13 spaces, and longer values
                    // get none. In English mode the English label ends with a line break, and the
                    // value is printed again unpadded on its own line.
                    for (int i = 0; i < (23 - (party[0].Length)); i++)
                    {
                        salePrintMsg.Append(" ");
                    }
                    salePrintMsg.Append(party[0] + "\r\n");
                    if (language == "2") salePrintMsg.Append(party[0] + "\r\n");

                    salePrintMsg.Append("  累计积分:");
                    if (language == "2") salePrintMsg.Append("  Accumulated Points:\r\n");
                    for (int i = 0; i < (23 - (party[1].Length)); i++)
                    {
                        salePrintMsg.Append(" ");
                    }
                    salePrintMsg.Append(party[1] + "\r\n");
                    if (language == "2") salePrintMsg.Append(party[1] + "\r\n");

                    salePrintMsg.Append("  本次积分:");
                    if (language == "2") salePrintMsg.Append("  This Integral:\r\n");
                    for (int i = 0; i < (23 - (party[2].Length)); i++)
                    {
                        salePrintMsg.Append(" ");
                    }
                    salePrintMsg.Append(party[2] + "\r\n");
                    if (language == "2") salePrintMsg.Append(party[2] + "\r\n");

                    salePrintMsg.Append("  折扣比例:");
                    if (language == "2") salePrintMsg.Append("  Discount Ratio:\r\n");
                    for (int i = 0; i < (23 - (party[3].Length)); i++)
                    {
                        salePrintMsg.Append(" ");
                    }
                    salePrintMsg.Append(party[3] + "\r\n");
                    if (language == "2") salePrintMsg.Append(party[3] + "\r\n");

                    salePrintMsg.Append("  优惠金额:");
                    if (language == "2") salePrintMsg.Append("  Discount Amount:\r\n");
                    for (int i = 0; i < (23 - (party[4].Length)); i++)
                    {
                        salePrintMsg.Append(" ");
                    }
                    salePrintMsg.Append(party[4] + "\r\n");
                    if (language == "2") salePrintMsg.Append(party[4] + "\r\n");
                }

                #endregion

                #region 支付明细
                // Set by the payment loop when a PRE_CARD payment is seen. The card section near
                // the footer is printed from these two values.
                bool isPrintDalmedexCard = false;
                String consumeLeftMoney = "";

                salePrintMsg.Append("  ------------支付明细------------\r\n");
                // Unlike the other section rules, the English heading here has no two-space
                // indent.
                if (language == "2") salePrintMsg.Append("---------Payment Details----------\r\n");

                for (int i = 0; i < payList.Count; i++)
                {
                    // The amount shown per payment is maxAmount minus changeAmount; 100 and 12.5
                    // give "87.50". It is computed for every payment but used only for the printed
                    // ones.
                    string changeAmount = (Convert.ToDouble(payList[i].maxAmount) - Convert.ToDouble(payList[i].changeAmount)).ToString("F2");
                    // Only payments with status PMNT_RECEIVED get a line; the others still go
                    // through the PRE_CARD check below.
                    if (payList[i].statusId.Equals("PMNT_RECEIVED"))
                    {
                        salePrintMsg.Append("  ");
                        // The method name is padded to five characters, two spaces per missing
                        // character. The amount is then right-aligned in 9 columns: a
                        // two-character name gets 6 spaces, and "87.50" gets 4 more.
                        if (payList[i].payMethod.Length < 5)
                        {
                            salePrintMsg.Append(payList[i].payMethod);
                            for (int j = 0; j < 5 - (payList[i].payMethod.Length); j++)
                            {
                                salePrintMsg.Append("  ");
                            }
                        }
                        else
                        {
                            salePrintMsg.Append(payList[i].payMethod);
                        }

                        if (changeAmount.Length < 9)
                        {
                            for (int j = 0; j < (9 - changeAmount.Length); j++)
                            {
                                salePrintMsg.Append(" ");
                            }
                            salePrintMsg.Append(changeAmount + "\r\n");
                        }
                        else salePrintMsg.Append(changeAmount + "\r\n");
                        if (language == "2")
                        {
                            salePrintMsg.Append("  ");
                            if (payList[i].payMethod.Length < 5)
                            {
                                // The English copy shows mobilePayMethodTypeId when present,
                                // otherwise otherName, but pads by the length of payMethod, so the
                                // amount column lines up with the Chinese line only when the two
                                // names are the same length.
                                salePrintMsg.Append(String.IsNullOrEmpty(payList[i].mobilePayMethodTypeId) ? payList[i].otherName : payList[i].mobilePayMethodTypeId);
                                for (int j = 0; j < 5 - (payList[i].payMethod.Length); j++)
                                {
                                    salePrintMsg.Append("  ");
                                }
                            }
                            else
                            {
                                salePrintMsg.Append(String.IsNullOrEmpty(payList[i].mobilePayMethodTypeId) ? payList[i].otherName : payList[i].mobilePayMethodTypeId);
                            }

                            if (changeAmount.Length < 9)
                            {
                                for (int j = 0; j < (9 - changeAmount.Length); j++)
                                {
                                    salePrintMsg.Append(" ");
                                }
                                salePrintMsg.Append(changeAmount + "\r\n");
                            }
                            else salePrintMsg.Append(changeAmount + "\r\n");
                        }
                    }
                    // Checked for every payment whatever its status. With several PRE_CARD
                    // payments, the payNote of the last one is the balance printed later.
                    if (payList[i].payMethodTypeId == "PRE_CARD")
                    {
                        isPrintDalmedexCard = true;
                        consumeLeftMoney = payList[i].payNote;
                    }
                }

                #endregion

                #region 优惠明细
                // Single quotes in the order number are doubled before it is spliced into this
                // query and into the PRINT_NUM query further down.
                string safeSerialNum = (serialNum + "").Replace("'", "''");
                    // Sums PROMO_AMOUNT per promotion type for this order, taking names and
                    // remarks from ZDEV_PARAM_CONTENT rows with FL_CODE '1022', ordered by
                    // FX_CODE. A discount with no matching type gets a null FX_NAME from the LEFT
                    // JOIN; ToString turns that into "", and the loop labels it as a custom
                    // whole-order discount.
                    string sqlPromoteCount = @" SELECT OD.DOC_ID ,ZPC.FX_CODE,ZPC.FX_NAME,ZPC.FL_REMARK,SUM(OD.PROMO_AMOUNT) AS PROMO_AMOUNT  FROM ORDER_DISCOUNT  OD   LEFT JOIN PRODUCT_PROMO PP ON PP.PRODUCT_PROMO_ID=OD.PRODUCT_PROMO_ID  LEFT JOIN ZDEV_PARAM_CONTENT ZPC ON ZPC.FL_CODE='1022' AND  ZPC.FX_CODE=PP.PRODUCT_PROMO_TEAM_TYPE  WHERE   OD.DOC_ID='" + safeSerialNum + "'  GROUP BY   OD.DOC_ID ,ZPC.FX_CODE,ZPC.FL_REMARK,ZPC.FX_NAME ORDER BY ZPC.FX_CODE  ";
                    // The SQL text carries the order number directly, so the parameter dictionary
                    // passed with it stays empty.
                    Dictionary<String, object> parameMerge = new Dictionary<String, object>();
                    PosCommons.Database.DataBase dbMerge = new PosCommons.Database.DataBase();
                    System.Data.DataTable dt = dbMerge.GetDataTable(sqlPromoteCount, parameMerge);
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        // The section heading is appended inside the loop, so it repeats before
                        // every promotion row. With no rows, only the closing rule after the loop
                        // is printed.
                        salePrintMsg.Append("  ------------优惠明细------------\r\n");
                        if (language == "2") salePrintMsg.Append("  --------Discount Details--------\r\n");
                        string preferentialName = dr["FX_NAME"].ToString();
                        string preferentialRemark = dr["FL_REMARK"].ToString();
                        // Each row prints its summed amount with two decimals next to the type
                        // name; in English mode a second line repeats the amount after the remark.
                        string preferentialAmount = Convert.ToDecimal(dr["PROMO_AMOUNT"]).ToString("F2");
                        if (language == "2")
                        {
                            if (preferentialName != "")
                            {
                                salePrintMsg.Append("  " + preferentialName + "              " + preferentialAmount + "\r\n");
                                salePrintMsg.Append("  " + preferentialRemark + "   " + preferentialAmount + "\r\n");
                            }
                            else
                            {
                                // Rows without a type name use a fixed Chinese label, plus a fixed
                                // English label when language is "2".
                                salePrintMsg.Append("  自定义整单折扣            " + preferentialAmount + "\r\n");
                                salePrintMsg.Append("  Custom Discount         " + preferentialAmount + "\r\n");
                            }
                        }
                        else
                        {
                            if (preferentialName != "")
                            {
                                salePrintMsg.Append("  " + preferentialName + "              " + preferentialAmount + "\r\n");
                            }
                            else
                            {
                                salePrintMsg.Append("  自定义整单折扣            " + preferentialAmount + "\r\n");
                            }
                        }
                    }
                    salePrintMsg.Append("  --------------------------------\r\n");
                #endregion
                // Flavour notes are printed only when language is not "2".
                if (language != "2")
                {
                    // seasoningRatio is set from getSeasoningRatio here; nothing later in this
                    // method reads it.
                    seasoningRatio = Convert.ToInt32(getSeasoningRatio());

                    // With flCode "15", every item is listed and its ingredients are prefixed
                    // "放:". Otherwise only items with one of six fixed product IDs are listed, and
                    // their ingredients are prefixed "不放:".
                    if (SystemCommon.flCode == "15")
                    {
                        // A copy of the whole item list, so it is never null. The section appears
                        // whenever there is at least one item, even when none has flavour data.
                        List<SaleItem> basicMeatModer = (from w in itemList select w).ToList();
                        if (basicMeatModer != null && basicMeatModer.Count > 0)
                        {
                            // The heading has no line break; each flavour entry supplies its own
                            // leading CRLF. An item with attrName3 but no attrName4 continues its
                            // ingredient text right after the last appended text, without a new
                            // line.
                            salePrintMsg.Append("  ------------口味类型------------");
                            for (int i = 0; i < basicMeatModer.Count; i++)
                            {
                                if (basicMeatModer[i].attrName4 != null && basicMeatModer[i].attrName4.ToString() != "")
                                {
                                    // The flavour line ends with a CRLF and two spaces, so the
                                    // ingredient text that follows starts on an indented line.
                                    salePrintMsg.Append("\r\n  " + basicMeatModer[i].productName + "口味:" + basicMeatModer[i].attrName4 + "\r\n  ");
                                }
                                if ((basicMeatModer[i].attrName3 ?? "").Length > 0)
                                {
                                    salePrintMsg.Append("放:");
                                    string ingredientAppetiteRatio = string.Empty;
                                    // Ingredients come from attrName3 as a comma list. Trailing
                                    // commas are removed, and a new indented line starts before
                                    // every fifth index after the first. For "a,b,c,d,e,f," this
                                    // prints "a,b,c,d,e," and then a line with "f", the last comma
                                    // being trimmed.
                                    string[] splitIngredientAppetiteRatio = basicMeatModer[i].attrName3.TrimEnd(',').Split(',');
                                    for (int j = 0; j < splitIngredientAppetiteRatio.Length; j++)
                                    {
                                        if (j == 0 || j % 5 != 0)
                                        {
                                            ingredientAppetiteRatio += (splitIngredientAppetiteRatio[j] + ",");
                                        }
                                        else
                                        {
                                            ingredientAppetiteRatio += ("\r\n  " + splitIngredientAppetiteRatio[j] + ",");
                                        }
                                    }
                                    salePrintMsg.Append(ingredientAppetiteRatio.TrimEnd(','));
                                    
                                }
                            }
                            // One CRLF closes the last ingredient line before the closing rule.
                            salePrintMsg.Append("\r\n");
                            salePrintMsg.Append("  --------------------------------\r\n");
                        }
                    }
                    else
                    {
                        // Filters by fixed product IDs; an item whose productId matches none of
                        // them gets no flavour entry in this branch.
                        List<SaleItem> basicMeatModer = (from w in itemList where w.productId == "10003" || w.productId == "1010254" || w.productId == "10004"
                                                            || w.productId == "10445" || w.productId == "10491" || w.productId =="10488" select w).ToList();
                        if (basicMeatModer != null && basicMeatModer.Count > 0)
                        {
                            salePrintMsg.Append("  ------------口味类型------------");
                            for (int i = 0; i < basicMeatModer.Count; i++)
                            {
                                if (basicMeatModer[i].attrName4 != null && basicMeatModer[i].attrName4.ToString() != "")
                                {
                                    salePrintMsg.Append("\r\n  " + basicMeatModer[i].productName + "口味:" + basicMeatModer[i].attrName4 + "\r\n  ");
                                }
                                if ((basicMeatModer[i].attrName3 ?? "").Length > 0)
                                {
                                    salePrintMsg.Append("不放:");
                                    string ingredientAppetiteRatio = string.Empty;
                                    string[] splitIngredientAppetiteRatio = basicMeatModer[i].attrName3.TrimEnd(',').Split(',');
                                    for (int j = 0; j < splitIngredientAppetiteRatio.Length; j++)
                                    {
                                        if (j == 0 || j % 5 != 0)
                                        {
                                            ingredientAppetiteRatio += (splitIngredientAppetiteRatio[j] + ",");
                                        }
                                        else
                                        {
                                            ingredientAppetiteRatio += ("\r\n  " + splitIngredientAppetiteRatio[j] + ",");
                                        }
                                    }
                                    salePrintMsg.Append(ingredientAppetiteRatio.TrimEnd(','));
                                }
                            }
                            salePrintMsg.Append("\r\n");
                            salePrintMsg.Append("  --------------------------------\r\n");
                        }
                    }
                }
                // The second advert, printAdMessage1, is printed before the card, phone and
                // reprint lines, and only when it contains a character other than a space.
                if ((printAdMessage1 ?? "").Length > 0)
                {
                    string blankPrintAdvert2Message = printAdMessage1.Replace(" ", string.Empty);
                    if (blankPrintAdvert2Message.Length > 0)
                    {
                        salePrintMsg.Append("  --------------------------------\r\n");

                        // Each '*' marks a line break: a CRLF is inserted after it, and the index
                        // is moved onto the inserted text so that the loop steps past it instead
                        // of scanning it.
                        StringBuilder printAdvert2Message = new StringBuilder(printAdMessage1);
                        for (int i = 0; i < printAdvert2Message.Length; i++)
                        {
                            if (printAdvert2Message[i] == '*')
                            {
                                printAdvert2Message.Insert(i = i + 1, "\r\n");
                            }
                        }

                        // The rewritten text replaces the field's value, so the stored advert is
                        // changed by printing.
                        printAdMessage1 = printAdvert2Message.ToString();
                        printAdMessage1 = printAdMessage1.Replace("*", string.Empty);
                        // Drops the first two characters, which for text starting with '*' is the
                        // CRLF inserted there. Example: "*Hi*There" becomes "*\r\nHi*\r\nThere",
                        // then "\r\nHi\r\nThere", then "Hi\r\nThere". Text that does not start
                        // with '*' loses its first two visible characters instead.
                        printAdMessage1 = printAdMessage1.Substring(2, printAdMessage1.Length - 2);
                        List<String> printAdvert2MessageList = printAdMessage1.Split(new string[1] { "\r\n" }, StringSplitOptions.None).ToList();
                        printAdvert2MessageList = printAdvert2MessageList.Where(s => !string.IsNullOrEmpty(s)).ToList();   //过滤掉空行
                        for (int i = 0; i < printAdvert2MessageList.Count; i++)
                        {
                            string printMessageStr = printAdvert2MessageList[i];
                            // Lines longer than 16 characters are cut into 16-character pieces: 20
                            // characters give 20/16 = 1, plus 1 for the remainder of 4, so two
                            // lines of 16 and 4 characters.
                            int printMessageStrLength = (printMessageStr.Length / 16);
                            if (printMessageStr.Length % 16 > 0) printMessageStrLength++;
                            if (printMessageStrLength > 1)
                            {
                                for (int j = 0; j < printMessageStrLength; j++)
                                {
                                    salePrintMsg.Append("  " + new string(printMessageStr.Skip(j * 16).Take(16).ToArray()) + "\r\n");
                                }
                            }
                            else
                            {
                                salePrintMsg.Append("  " + printMessageStr + "\r\n");
                            }
                        }
                    }
                }

                // The prepaid card balance comes from the payNote of the last PRE_CARD payment,
                // printed as stored.
                if (isPrintDalmedexCard)
                {
                    salePrintMsg.Append("  ----------紫燕卡信息----------\r\n");
                    if (language == "2") salePrintMsg.Append("  -------Dalmedex Card Information------\r\n");
                    salePrintMsg.Append("  消费后余额:" + consumeLeftMoney + "\r\n");
                    if (language == "2") salePrintMsg.Append("  balance:" + consumeLeftMoney + "\r\n");
                }
                salePrintMsg.Append("  --------------------------------\r\n");
                // The service phone comes from UserLoginModel.PRINT_TEL and is "" when that was
                // null.
                if (language == "2") salePrintMsg.Append("  Telephone:" + phoneNum + "\r\n");
                else salePrintMsg.Append("  客服电话:" + phoneNum + "\r\n");
                // The member balance is printed only when memberLeftMoney is non-empty and parses
                // to more than zero. Non-numeric text throws, and the receipt is lost through the
                // catch.
                if (memberLeftMoney != "" && Convert.ToDecimal(memberLeftMoney) > Convert.ToDecimal(0))
                {
                    if (language == "2") salePrintMsg.Append("  Member Balance:" + memberLeftMoney + "\r\n");
                    else salePrintMsg.Append("  会员余额:" + memberLeftMoney + "\r\n");
                }
                #region 通过单号判断是否重打小票
                // Reads how many times this order has been printed, to mark reprints.
                String getPintnum = @"SELECT PRINT_NUM FROM ORDER_HEADER WHERE ORDER_ID = '" + safeSerialNum + "'";
                PosCommons.Database.DataBase db = new PosCommons.Database.DataBase();
                System.Data.DataRow drs = db.GetDataRow(getPintnum);
                // Prefixing "0" turns a null or DBNull PRINT_NUM into "0"; "3" becomes "03", which
                // is 3 and above 1, so the notice with the count is added. The notice ends without
                // a line break, so the next rule is appended on the same line.
                if (drs != null && Convert.ToInt16("0" + drs["PRINT_NUM"]?.ToString()) > 1) salePrintMsg.Append("  此小票为重打小票，合计打印" + drs["PRINT_NUM"].ToString() + "次");
                #endregion


                #region 广告信息拼接（打印单一行模式仅16位数，98列模式下5寸打印机是46位小写字母,4寸打印机48位都是小写字母）
                // The first advert, printAdMessage, goes through the same break, trim, filter and
                // 16-character wrapping steps as the second one. It is placed after the reprint
                // notice and before the footer.
                if ((printAdMessage ?? "").Length > 0)
                {
                    string blankPrintAdvertMessage = printAdMessage.Replace(" ", string.Empty);
                    if (blankPrintAdvertMessage.Length > 0)
                    {
                        salePrintMsg.Append("  --------------------------------\r\n");

                        StringBuilder printAdvertMessage = new StringBuilder(printAdMessage);
                        for (int i = 0; i < printAdvertMessage.Length; i++)
                        {
                            if (printAdvertMessage[i] == '*')
                            {
                                printAdvertMessage.Insert(i = i + 1, "\r\n");
                            }
                        }

                        printAdMessage = printAdvertMessage.ToString();
                        printAdMessage = printAdMessage.Replace("*", string.Empty);
                        printAdMessage = printAdMessage.Substring(2, printAdMessage.Length - 2);
                        List<String> printAdvertMessageList = printAdMessage.Split(new string[1] { "\r\n" }, StringSplitOptions.None).ToList();
                        printAdvertMessageList = printAdvertMessageList.Where(s => !string.IsNullOrEmpty(s)).ToList();   //过滤掉空行
                        for (int i = 0; i < printAdvertMessageList.Count; i++)
                        {
                            string printMessageStr = printAdvertMessageList[i];
                            int printMessageStrLength = (printMessageStr.Length / 16);
                            if (printMessageStr.Length % 16 > 0) printMessageStrLength++;
                            if (printMessageStrLength > 1)
                            {
                                for (int j = 0; j < printMessageStrLength; j++)
                                {
                                    salePrintMsg.Append("  " + new string(printMessageStr.Skip(j * 16).Take(16).ToArray()) + "\r\n");
                                }
                            }
                            else
                            {
                                salePrintMsg.Append("  " + printMessageStr + "\r\n");
                            }
                        }
                    }
                }
                #endregion

                // For every flCode except "15" and "13", a fixed footer follows: a notice that the
                // order is the proof for invoices and refunds, a service hotline and a slogan.
                if (SystemCommon.flCode != "15" && SystemCommon.flCode != "13")
                {
                    salePrintMsg.Append("  --------------------------------\r\n");
                    salePrintMsg.Append("  *订单是获取发票及退款的唯一凭证！\r\n");
                    salePrintMsg.Append("  --------------------------------\r\n");
                    salePrintMsg.Append("            400-000-0000\r\n");
                    salePrintMsg.Append("         -全国统一服务电话-\r\n");
                    salePrintMsg.Append("  --------------------------------\r\n");
                    salePrintMsg.Append("      安*心*卤*菜*值*得*信*赖\r\n");
                }
                // The closing rule is appended in every case, as the last line before conversion.
                salePrintMsg.Append("  --------------------------------\r\n");
                // Language "3" passes the whole text through SCtoTC. Both branches call
                // BeginPrint(8) before printMsg is set, so an exception from BeginPrint also
                // leaves the result empty.
                if (language == "3")
                {
                    BeginPrint(8);
                    printMsg = SCtoTC(salePrintMsg.ToString()).ToString();
                }
                else
                {
                    BeginPrint(8);
                    printMsg = salePrintMsg.ToString();
                }
                #endregion
            }
            catch (System.Exception e)
            {
                // Only e.Message is logged. The dialog tells the user to check the printer driver
                // installation, then exit and log in again. The method then returns the empty
                // printMsg.
                logger.Error("PrintTicket printTicket exception:" + e.Message);
                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
            }
            return printMsg;
        }

    }


}
