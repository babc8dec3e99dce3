/*
 * Builds the plain-text bodies of several point-of-sale receipts: a business-day bill summary, a
 * sales volume table, an online payment summary, a payment summary and a card recharge voucher.
 * Each method appends header lines to a StringBuilder, then one row per list item, then a dashed
 * separator, totals and eight blank lines, and returns the text. Row columns are padded by
 * counting bytes under Encoding.Default rather than characters, so a character that encodes to two
 * bytes takes two columns. BillPrintTemp and RechargeTemp call BeginPrint(8) before returning, and
 * the other methods do not. OnLinePaymentPrintTemp and RechargeTemp also read static members of
 * the partial class, such as storeId, instead of parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PosCommons.Model.CheckoutModel;
using PosCommons.CommonMethod;
using PosCommons.Model.SalesFlowModel;
using PosCommons.Model.UserModel;
using System.Drawing.Printing;

namespace PosCommons.Print
{
    /// <summary>
    /// 打印小票
    /// </summary>
    public partial class PrintTicket
    {
        /// <summary>
        /// 零售业流水台帐  格式打印模板
        /// </summary>
        /// <param name="store"></param>
        /// <param name="Cashier"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string BillPrintTemp(string store, string Cashier, List<CheckoutItem> billList, string total, string moneyIdStr,string couponMoneyStr, string storeName, char isShowAmountPermission,string revenue,string num,string postingDatePrint)
        {
            StringBuilder strb = new StringBuilder();
            strb.Append("  门店名称：" + storeName + "\r\n");
            strb.Append("  门店编码：" + store + "\r\n");
            strb.Append("  业务日期：" + postingDatePrint + "\r\n");
            // Only 'Y' prints the per-method table and the turnover totals; any other value prints
            // just a separator, but the cash handover, coupon and operator lines below are still
            // printed.
            if (isShowAmountPermission.Equals('Y'))
            {
                strb.Append("  支付方式       单数      金额\r\n");
                strb.Append("  --------------------------------\r\n");
                // An empty list produces eight blank lines where the rows would be, so the receipt
                // keeps roughly the same length.
                if (billList.Count > 0)
                {
                    for (int k = 0; k < billList.Count; k++)
                    {
                        string nName = billList[k].paymentMethod.ToString();
                        byte[] nameArr = Encoding.Default.GetBytes(nName);
                        int nameLength = nameArr.Length;
                        strb.Append("  " + nName);
                        // The name column is 16 bytes wide. A longer name gets one space and
                        // pushes the rest of the row right. A name of exactly 16 bytes gets no
                        // space, because the padding loop runs zero times. For example, "Cash" is
                        // 4 bytes, so 12 spaces follow it.
                        if (nameLength > 16)
                        {
                            strb.Append(" ");
                        }
                        else
                        {
                            for (int j = 0; j < 16 - nameLength; j++)
                                strb.Append(" ");
                        }
                        strb.Append(billList[k].totalNum);
                        // The amount follows the count after seven fixed spaces, so where the
                        // amount lands depends on how many characters the count has.
                        strb.Append("       " + billList[k].totalMoney + "\r\n");
                    }
                }
                else
                {
                    strb.Append(" \r\n");
                    strb.Append(" \r\n");
                    strb.Append(" \r\n");
                    strb.Append(" \r\n");
                    strb.Append(" \r\n");
                    strb.Append(" \r\n");
                    strb.Append(" \r\n");
                    strb.Append(" \r\n");
                }

                strb.Append("  --------------------------------\r\n");
                strb.Append("  营业总额:" + total + "\r\n");
                // The actual revenue line is added only when SystemCommon.flCode equals "15";
                // otherwise the summary shows turnover and order count only.
                if (SystemCommon.flCode == "15")
                {
                    strb.Append("  营业实收:" + revenue + "\r\n");
                }
                strb.Append("  营业单数:" + num + "\r\n");
            }
            else
            {
                strb.Append("  --------------------------------\r\n");
            }
            strb.Append("  现金交款金额:" + moneyIdStr + "\r\n");
            strb.Append("  优惠券总金额:" + couponMoneyStr + "\r\n");
            strb.Append("  操作人员:" + Cashier + "\r\n");
            // Both the settlement time and the print time read the clock while the text is being
            // built, so they show the same moment rather than when settlement happened.
            strb.Append("  结账时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
            strb.Append("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            string lineMsg = strb.ToString();

            // BeginPrint is called after the text is complete; the caller still receives the text
            // as the return value.
            BeginPrint(8);
            return lineMsg;
        }

        /// <summary>
        /// 打印销售量统计表模型
        /// </summary>
        /// <param name="store"></param>
        /// <param name="Cashier"></param>
        /// <param name="salesVolume"></param>
        /// <returns></returns>
        public static string SalesVolumePrintTemp(string store, string Cashier, List<SalesVolume> salesVolume,string qualityTotal,string amountTotal)
        {
            StringBuilder strb = new StringBuilder();
            // Month and day are not zero-padded, so month 3, day 5 gives year-3-5, unlike the
            // fixed yyyy-MM-dd format used in BillPrintTemp.
            string date = System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Day.ToString();
            string time = System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Day.ToString() + " " + System.DateTime.Now.ToLongTimeString().ToString();
            
            strb.Append("  门店名称：" + store + "\r\n");
            strb.Append("  查询日期:" + date + "\r\n");
            strb.Append("  收银员：" + Cashier + "\r\n");
            strb.Append("  商品名称      单位 数量  金额\r\n");
            strb.Append("  --------------------------------\r\n");
            if (salesVolume.Count > 0)
            {

                for (int k = 0; k < salesVolume.Count; k++)
                {
                    // Encoding.GetBytes throws ArgumentNullException for a null string, so a row
                    // with a null name or unit stops the whole receipt. Only the name and unit
                    // lengths drive padding.
                    byte[] nameArr = Encoding.Default.GetBytes(salesVolume[k].productName);
                    byte[] UnitArr = Encoding.Default.GetBytes(salesVolume[k].unit);
                    byte[] qualityArr = Encoding.Default.GetBytes(salesVolume[k].quality);
                    byte[] amountArr = Encoding.Default.GetBytes(salesVolume[k].amount);
                    strb.Append("  " + salesVolume[k].productName);
                    // The name column is 12 bytes wide. A name over 12 bytes gets a single space
                    // instead of padding, so its row's later columns shift right.
                    if (nameArr.Length > 12)
                    {
                        strb.Append(" ");
                    }
                    else
                    {
                        for (int j = 0; j < 12 - nameArr.Length; j++)
                        {
                            strb.Append(" ");
                        }
                    }
                    strb.Append(salesVolume[k].unit);
                    // The unit column is 5 bytes wide, and one more space is always added below.
                    // For example, "kg" gets 3 padding spaces plus 1, so the quantity starts four
                    // columns after the unit.
                    if (UnitArr.Length > 5)
                    {
                        strb.Append(" ");
                    }
                    else
                    {
                        for (int j = 0; j < 5 - UnitArr.Length; j++)
                        {
                            strb.Append(" ");
                        }
                    }
                    strb.Append(" ");
                    // Quantity and amount are separated by single spaces without padding, so they
                    // line up only when their values have equal widths.
                    strb.Append(salesVolume[k].quality);
                    strb.Append(" ");
                    strb.Append(salesVolume[k].amount + "\r\n");
                }
            }
            else
            {
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
            }
            
            strb.Append("  --------------------------------\r\n");
            strb.Append("  数量合计:" + qualityTotal + "\r\n");
            strb.Append("  金额合计:" + amountTotal + "\r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            string lineMsg = strb.ToString();
            return lineMsg;
        }
        /// <summary>
        /// 打印线上收款统计表 格式打印模板
        /// </summary>
        /// <param name="store"></param>
        /// <param name="Cashier"></param>
        /// <returns></returns>
        public static string OnLinePaymentPrintTemp(string store, string Cashier, List<CheckoutItem> billList, string total,string receiveMoney,string startTime,string endTime)
        {
            StringBuilder strb = new StringBuilder();
            strb.Append("  门店名称：" + store + "\r\n");
            // The store code comes from the static storeId member, not from a parameter; only the
            // store name is passed in.
            strb.Append("  门店编码：" + storeId + "\r\n");
            strb.Append("  查询日期：" + startTime + "至" + endTime + "\r\n");
            strb.Append("  支付方式       单数    支付金额\r\n");
            strb.Append("  -----------------------------------\r\n");
            if (billList.Count > 0)
            {
                // Rows are grouped by payment method so each method prints once. Groups appear in
                // the order each method is first seen. Copies are converted with Convert.ToInt32
                // and summed, and totalMoney is summed. For example, two WeChat rows with copies
                // "2" and "3" print as one row with count 5. A copies value that Convert.ToInt32
                // cannot convert throws and stops the receipt.
                var linq_result = (from s in billList
                                   group s by s.paymentMethod into g
                                   select new
                                   {
                                       paymentMethod = g.Key,
                                       numberOfCopies = g.Sum(b => Convert.ToInt32(b.numberOfCopies)),
                                       totalMoney = g.Sum(b => b.totalMoney)

                                   }).ToList();
                for (int k = 0; k < linq_result.Count; k++)
                {
                    string nName = linq_result[k].paymentMethod.ToString();
                    byte[] nameArr = Encoding.Default.GetBytes(nName);
                    int nameLength = nameArr.Length;
                    strb.Append("  " + nName);
                    if (nameLength > 16)
                    {
                        strb.Append(" ");
                    }
                    else
                    {
                        for (int j = 0; j < 16 - nameLength; j++)
                            strb.Append(" ");
                    }
                    // The count is followed by four fixed spaces, so the money column shifts with
                    // the count's width.
                    strb.Append(linq_result[k].numberOfCopies.ToString() + "    ");
                    strb.Append(linq_result[k].totalMoney + "\r\n");
                }
            }
            else
            {
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
            }
            // The order count is recomputed over the ungrouped list, which gives the same number
            // as adding the grouped counts. The turnover and revenue lines use the strings the
            // caller passed in, so they are not checked against the rows.
            int countNum = billList.Sum(s => Convert.ToInt32(s.numberOfCopies));
            strb.Append("  -----------------------------------\r\n");
            strb.Append("  营业总额:" + total + "\r\n");
            strb.Append("  营业收入:" + receiveMoney + "\r\n");
            strb.Append("  营业单数:" + countNum.ToString() + "\r\n");
            strb.Append("  操作人员:" + Cashier + "\r\n");
            // A parameterless ToString formats the time by the current culture, unlike the fixed
            // pattern used in the other receipts.
            strb.Append("  打印时间:" + System.DateTime.Now.ToString() + "\r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            string lineMsg = strb.ToString();
            return lineMsg;
        }

        /// <summary>
        /// 打印收款统计表模型
        /// </summary>
        /// <param name="store"></param>
        /// <param name="Cashier"></param>
        /// <returns></returns>
        public static string PaymentPrintTemp(string store, string Cashier, List<CheckoutItem> billList, string total)
        {
            StringBuilder strb = new StringBuilder();
            // The query date uses the same unpadded year-month-day construction as
            // SalesVolumePrintTemp.
            string date = System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Day.ToString();
            string time = System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Day.ToString() + " " + System.DateTime.Now.ToLongTimeString().ToString();
            strb.Append("  门店名称：" + store + "\r\n");
            strb.Append("  查询日期：" + date + "\r\n");
            strb.Append("  收银员：" + Cashier + "\r\n");
            strb.Append("  支付方式        金额\r\n");
            strb.Append("  -----------------------------------\r\n");
            if (billList.Count > 0)
            {
                // Rows are printed as given, with no grouping by payment method, so duplicate
                // methods appear as separate lines.
                for (int k = 0; k < billList.Count; k++)
                {
                    string nName = billList[k].paymentMethod.ToString();
                    byte[] nameArr = Encoding.Default.GetBytes(nName);
                    int nameLength = nameArr.Length;
                    strb.Append("  " + nName);
                    if (nameLength > 16)
                    {
                        strb.Append(" ");
                    }
                    else
                    {
                        for (int j = 0; j < 16 - nameLength; j++)
                            strb.Append(" ");
                    }
                    // The amount follows directly after the 16-byte padded name. There is no count
                    // column in this layout.
                    strb.Append(billList[k].totalMoney + "\r\n");
                }
            }
            else
            {
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
                strb.Append(" \r\n");
            }

            strb.Append("  -----------------------------------\r\n");
            // The total sits after fixed spaces in the label, not computed padding, so it is
            // roughly aligned with the amount column only for short labels.
            strb.Append("  合计:           " + total + "\r\n");
            // The cashier appears twice, once in the header as cashier and once here as operator,
            // both from the same parameter.
            strb.Append("  操作员:" + Cashier + "\r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            string lineMsg = strb.ToString();
            return lineMsg;
        }

        /// <summary>
        /// 充值凭条
        /// </summary>
        /// <param name="dealDate"></param>
        /// <param name="cardId"></param>
        /// <param name="rechargeMode"></param>
        /// <param name="rechargeMoney"></param>
        /// <param name="realMoney"></param>
        /// <param name="printAgain"></param>
        /// <returns></returns>
        public static string RechargeTemp(string dealDate, string cardId, string rechargeMode, string rechargeMoney, string realMoney, bool printAgain)
        {
            // These assignments overwrite static members, so the phone number and cashier ID stay
            // set for any later code that reads them. A null login value becomes an empty string,
            // so the label prints with no value instead of failing.
            phoneNum = UserLoginModel.PRINT_TEL == null ? "" : UserLoginModel.PRINT_TEL;
            cashierId = UserLoginModel.PARTY_ID == null ? "" : UserLoginModel.PARTY_ID;
            StringBuilder strb = new StringBuilder();

            string dateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // A reprint adds a marker line at the top so it can be told apart from the first copy;
            // the rest of the voucher is identical.
            if (printAgain)
            {
                strb.Append("               (重打印)\r\n");
            }
            strb.Append("             请妥善保管\r\n");
            strb.Append("  \r\n");
            // Store name and code come from static members rather than parameters, so they must be
            // set before this call or the lines print empty or stale values.
            strb.Append("  门店名称：" + productStoreName + "\r\n");
            strb.Append("  门店编码：" + storeId + "\r\n");
            strb.Append("  收银员：" + cashierId + "\r\n");
            // The transaction time is printed as the caller passes it, while the print time below
            // is the current clock formatted as yyyy-MM-dd HH:mm:ss.
            strb.Append("  交易时间：" + dealDate + "\r\n");
            strb.Append("  打印时间：" + dateTime + "\r\n");
            strb.Append("  卡号：" + cardId + "\r\n");
            strb.Append("  充值方式：" + rechargeMode + "\r\n");
            strb.Append("  充值金额：" + rechargeMoney + "\r\n");
            // The result line is fixed text and prints the same way regardless of the amounts
            // passed in.
            strb.Append("  交易结果：充值成功！\r\n");
            strb.Append("  实收金额：" + realMoney + "\r\n");
            strb.Append("  客服电话：" + phoneNum + "\r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            strb.Append(" \r\n");
            string lineMsg = strb.ToString();
            // As in BillPrintTemp, BeginPrint(8) runs after the text is built and before it is
            // returned.
            BeginPrint(8);
            return lineMsg;
        }
    }



}
