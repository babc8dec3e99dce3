/*
 * Reads the configured scale once per call, shows net weight and tare on this window and on the
 * customer-facing screen, and works out the sale amounts from that weight. getWeight picks one
 * path by the Brand field. The ARVAS, QH and final default paths query the device through
 * DllDeclare, CallLib or read_standard_stdcall, ABX goes through fgetvalue, and PBX and CX read no
 * device here but reuse the weight already shown in label4. Weight goes to label4 and tare to
 * label6, and label4 is then multiplied by originSalePrice and by label8 to fill beforeMaling,
 * originSaleAmount, actualAmount and label10. Any exception is caught, reported in promptInfo and
 * logged.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;
using System.IO.Ports;
using Newtonsoft.Json;
using PosCommons.CustomerScreen;
using DateTime = System.DateTime;
using Exception = System.Exception;
using Font = System.Drawing.Font;

namespace PosCommons.UI
{
    /// <summary>
    /// 双屏副屏  称重窗口
    /// </summary>
    public partial class GetWeightWin : Form
    {
        /// <summary>
        /// 获取秤取信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void getWeight(object sender, EventArgs e)
        {
            // Holds the return code of whichever device call runs. The ARVAS path acts only on 1,
            // and the default path acts only on -2, -1 and 0xF0, so any other code leaves every
            // label as it was.
            int result = 0;
            
            // Filled by read_standard_stdcall in the default path. Flags are read from byte 0,
            // weight text from bytes 1 to 6 and tare text from bytes 9 to 14, so the buffer must
            // hold at least 15 bytes.
            byte[] resultBytes = new byte[32];
            //读秤返回的值，目前读秤的数据为9位，需要截取
            string weightResult = "";
            // The ARVAS call returns integers that are divided by 1000 before display, so 1250
            // becomes "1.250".
            int nWgtVal = 0;
            int nTareVal = 0;
            int nUnitPriceVal = 0;
            int nTotalPriceVal = 0;
            // Starts at -1 so the underload/overload switch after the ARVAS read matches nothing
            // unless the device call writes a status.
            int nStatusCode = -1;//ARVAS秤的返回状态

            try
            {
                // string.Equals is ordinal and case-sensitive, so "arvas" does not match. A Brand
                // that is null, empty or matches none of the five literals falls through to the
                // final else path.
                if (!string.IsNullOrEmpty(Brand) && Brand.Equals("ARVAS"))//V许继渔跃秤 XJ-AI8XXX V2.1
                {
                    // When m_openFlag is 0 the method returns before any device call, leaving
                    // lamps, buttons and labels unchanged.
                    if (m_openFlag == 0) return;
                    // The five values come back through ref parameters. The switch below acts only
                    // on a result of 1, but the status switch after it still runs for any result.
                    result =DllDeclare.MtProtocol_GetWgtPriceInfoData(ref nStatusCode, ref nWgtVal, ref nTareVal, ref nUnitPriceVal, ref nTotalPriceVal);
                    switch (result)
                    {
                        case 1: //成功
                            // Any status other than 20 turns the stable lamp red and enables peel
                            // and confirm. A status of exactly 20 turns the lamp white and
                            // disables both buttons. The zero lamp is not touched on this path.
                            if (nStatusCode != 20)
                            {
                                stableStatus.bColor = Color.Red;
                                peelBtn.Enabled = true;
                                confirmBtn.Enabled = true;
                            }
                            else
                            {
                                stableStatus.bColor = Color.White;
                                peelBtn.Enabled = false;
                                confirmBtn.Enabled = false;
                            }
                            // The tare lamp shows red whenever the device reports a positive tare,
                            // and white for zero or negative.
                            if (nTareVal > 0)
                            {
                                tareStatus.bColor = Color.Red;
                            }
                            else
                            {
                                tareStatus.bColor = Color.White;
                            }

                            // Scales the integer weight to three decimals as text, for example
                            // 1250 becomes "1.250". The string is parsed back to decimal below, so
                            // the separator produced here must be one Convert.ToDecimal accepts.
                            weightResult = (Convert.ToDecimal(nWgtVal) / Convert.ToDecimal(1000)).ToString("F3");
                            //添加皮重
                            if (needTare)
                            {
                                // A fixed tare is applied only when fixResult and isPeel are both
                                // true and fixTare is non-empty. A non-numeric fixTare throws and
                                // lands in the catch.
                                decimal fixTare1 =fixResult && !string.IsNullOrEmpty(fixTare) && isPeel ? Convert.ToDecimal(fixTare) : Decimal.Zero;
                                // With a raw weight of zero no fixed tare is applied, so an empty
                                // scale shows 0.000 rather than a negative weight. Worked example:
                                // raw 0.500 with fixTare "0.020" shows 0.480 as weight, and the
                                // device tare plus 0.020 as tare.
                                if (Convert.ToDecimal(weightResult) == Decimal.Zero)
                                    fixTare1 = Decimal.Zero;
                                // language "2" selects the EnglishCustomerScreen singleton, and
                                // any other value selects CustomerScreen. The chained assignment
                                // writes the same text to the customer screen control and to the
                                // local label.
                                if (language == "2")
                                {
                                    EnglishCustomerScreen.getInstance().proWeight.Text = label4.Text = (Convert.ToDecimal(weightResult) - fixTare1).ToString("F3");
                                    // The device tare is scaled by 1000 like the weight, then the
                                    // fixed tare is added, so the displayed tare includes both.
                                    EnglishCustomerScreen.getInstance().tareCount.Text = label6.Text = (Convert.ToDecimal(Convert.ToDecimal(nTareVal) / Convert.ToDecimal(1000)) + fixTare1).ToString("F3");
                                }
                                else
                                {
                                    CustomerScreen.CustomerScreen.getInstance().proWeight.Text = label4.Text = (Convert.ToDecimal(weightResult) - fixTare1).ToString("F3");
                                    CustomerScreen.CustomerScreen.getInstance().tareCount.Text = label6.Text = (Convert.ToDecimal(Convert.ToDecimal(nTareVal) / Convert.ToDecimal(1000)) + fixTare1).ToString("F3");
                                }

                            }
                            else
                            {
                                // Without needTare the raw weight and device tare are shown
                                // unchanged, both formatted to three decimals.
                                if (language == "2")
                                {
                                    EnglishCustomerScreen.getInstance().proWeight.Text = label4.Text = Convert.ToDecimal(weightResult).ToString("F3");
                                    EnglishCustomerScreen.getInstance().tareCount.Text = label6.Text = Convert.ToDecimal(Convert.ToDecimal(nTareVal) / Convert.ToDecimal(1000)).ToString("F3");
                                }
                                else
                                {
                                    CustomerScreen.CustomerScreen.getInstance().proWeight.Text = label4.Text = Convert.ToDecimal(weightResult).ToString("F3");
                                    CustomerScreen.CustomerScreen.getInstance().tareCount.Text = label6.Text = Convert.ToDecimal(Convert.ToDecimal(nTareVal) / Convert.ToDecimal(1000)).ToString("F3");
                                }

                            }
                            //判断重量是否小于等于0的情况，将价格和重量设置为0
                            //判断首次重量是否小于等于0的情况，将实收金额设置为0
                            if (Convert.ToDecimal(label4.Text) <= 0)
                            {
                                // Weight here is zero or negative, so the product with
                                // originSalePrice is zero or negative as well.
                                decimal firstSaleAmount = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);
                                // actualAmount keeps the unrounded product as a double.
                                actualAmount = Convert.ToDouble(firstSaleAmount);
                                // Math.Round on decimal rounds midpoints to even, so -1.125
                                // becomes -1.12.
                                beforeMaling = Math.Round(firstSaleAmount, 2).ToString();
                                // A null malingDigits is treated as 2. The string returned by
                                // saleItemMaling is parsed back and formatted to two decimals.
                                originSaleAmount = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, beforeMaling)).ToString("F2");
                                //BM-2211重量=0，显示折前和0.00
                                if (ZheNum == 0)
                                { 
                                    // label21 is touched only when ZheNum is 0. It is cleared when
                                    // originSalePrice equals the price in label8. Otherwise it
                                    // shows the amount at originSalePrice, so the customer sees
                                    // the pre-discount total beside the charged one.
                                    if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                                    { 
                                        label21.Text = "";
                                    }
                                    else
                                    { 
                                        label21.Text = "折前：" + firstSaleAmount.ToString("F2");
                                    }

                                }
                                if (language == "2")
                                {
                                    // The charged amount uses label8 rather than originSalePrice.
                                    // The product is taken as doubles, rounded to two places,
                                    // passed through saleItemMaling and shown to two decimals on
                                    // both screens.
                                    EnglishCustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                                }
                                else
                                {
                                    CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                                }
                            }
                            else
                            {
                                //实时计算并赋值给实收金额
                                //4.折后价格的计算
                                //首先折后重量等于实际示数重量:label4.Text（称重组建），originSalePrice（价格）;
                                //(1)实收金额（折后金额）=折后重量*折后价格；label10（应收金额所在组建）
                                decimal currTotalAmount = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);
                                // Same rule as in the non-positive branch, now for a positive
                                // weight: label21 is blanked when both prices match, else it shows
                                // the total at originSalePrice.
                                if (ZheNum == 0)
                                { 
                                    if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                                    { 
                                        label21.Text = "";
                                    }
                                    else
                                    { 
                                        label21.Text = "折前：" + currTotalAmount.ToString("F2");
                                    }

                                }
                                //如果是浮点型的点换成0
                                if (!currTotalAmount.ToString().Contains("."))
                                {
                                    // A decimal keeps its scale, so parsing "10.00" yields a value
                                    // whose ToString is "10.00". This guarantees the Split below
                                    // has a part after the point.
                                    currTotalAmount = Convert.ToDecimal(currTotalAmount.ToString() + ".00");
                                }
                                // These hold the integer and fraction text of the two products.
                                // They are used to cut amounts to two decimals without rounding.
                                string intAmount = "";
                                string floatAmount = "";
                                string intSaleAmount = "";
                                string floatSaleAmount = "";
                                //截取小数点前面的数值
                                intAmount = currTotalAmount.ToString().Split('.')[0];
                                //截取小数点后面的数值
                                floatAmount = currTotalAmount.ToString().Split('.')[1];
                                // Truncates rather than rounds. For example 2.500 × 3.99 = 9.97500
                                // splits into "9" and "97500", giving 9.97. A single fraction
                                // digit is padded, so "9.5" becomes 9.50.
                                if (floatAmount.Length < 2)//小数点后面不够两位，补零
                                {
                                    floatAmount = floatAmount + "0";
                                    beforeMaling = decimal.Parse(intAmount + "." + floatAmount).ToString();
                                }
                                else
                                {
                                    beforeMaling = decimal.Parse(intAmount + "." + floatAmount.Substring(0, 2)).ToString();
                                }
                                // On this path originSaleAmount is the truncated product and is
                                // not passed through saleItemMaling.
                                originSaleAmount = beforeMaling;
                                // The charged amount is weight times label8, cut the same way. For
                                // example 1.234 × 5.00 = 6.17000 gives "6.17", which goes to
                                // label10 and the customer screen.
                                string tempAmount = (Convert.ToDecimal(label4.Text) * Convert.ToDecimal(label8.Text)).ToString();
                                if (!tempAmount.Contains("."))
                                {
                                    tempAmount = tempAmount + ".00";
                                }
                                //截取小数点前面的数值
                                intSaleAmount = tempAmount.ToString().Split('.')[0];
                                //截取小数点后面的数值
                                floatSaleAmount = tempAmount.ToString().Split('.')[1];
                                if (floatSaleAmount.Length < 2)//小数点后面不够两位，补零
                                {
                                    floatSaleAmount = floatSaleAmount + "0";
                                    tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount).ToString();
                                }
                                else
                                {
                                    tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount.Substring(0, 2)).ToString();
                                }
                                // The same language switch decides which customer screen mirrors
                                // label10.
                                if (language == "2")
                                {
                                    EnglishCustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                                }
                                else
                                {
                                    CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                                }
                            }

                            // 1 is the only handled result. Other codes skip all weight and amount
                            // updates for this call.
                            break;
                    }
                    // Runs whatever the read result was. Codes 31 and 32 replace label4 with text,
                    // zero label10, whiten the stable lamp and disable both buttons. The customer
                    // screen's weight and amount are not changed here.
                    switch (nStatusCode)
                    {
                        // Underload status. The 欠载 text in label4 is non-numeric, so later code
                        // that parses label4 throws until a successful read replaces it.
                        case 31://欠载
                            label4.Text = "欠载";
                            label10.Text = "0.00";
                            stableStatus.bColor = Color.White;
                            peelBtn.Enabled = false;
                            confirmBtn.Enabled = false;
                            break;
                        // Overload status, handled the same way as underload with 过载 in label4.
                        case 32://过载
                            label4.Text = "过载";
                            label10.Text = "0.00";
                            stableStatus.bColor = Color.White;
                            peelBtn.Enabled = false;
                            confirmBtn.Enabled = false;
                            break;
                    }
                    
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("QH"))//其他秤
                {
                    //是否稳定，稳定亮灯
                    if (CallLib.IsStable() != 1)//稳定
                    {
                        // Any IsStable return other than 1 whitens the lamp and disables confirm.
                        // peelBtn is never changed on this path.
                        stableStatus.bColor = Color.White;
                        confirmBtn.Enabled = false;
                    }
                    else
                    {
                        stableStatus.bColor = Color.Red;
                        confirmBtn.Enabled = true;
                    }

                    //是否去皮，去皮是红牌
                    if (CallLib.IsTare() != 1)//去皮
                    {
                        // The tare lamp is red only when IsTare returns exactly 1.
                        tareStatus.bColor = Color.White;
                    }
                    else
                    {
                        tareStatus.bColor = Color.Red;
                    }
                    //是否零位，零位亮牌
                    if (CallLib.IsZero() != 1)
                    {
                        // The zero lamp is red only when IsZero returns exactly 1.
                        zeroStatus.bColor = Color.White;
                    }
                    else
                    {
                        zeroStatus.bColor = Color.Red;
                    }


                    // Marshal.PtrToStringAnsi copies the ANSI text at the pointer into a managed
                    // string. A zero pointer yields null, and Convert.ToDecimal treats null as 0.
                    IntPtr ptr = CallLib.GetStringWeight();//重量
                    weightResult = Marshal.PtrToStringAnsi(ptr);

                    IntPtr tarePtr = CallLib.GetTareValue();//皮重
                    // Read the same way as the weight. This text becomes label6 and is not scaled.
                    string tareResult = Marshal.PtrToStringAnsi(tarePtr);

                    //添加皮重
                    if (needTare)
                    {
                        // Same fixed-tare rule as the ARVAS path: the tare is applied only when
                        // fixResult, isPeel and a non-empty fixTare all hold, and dropped when the
                        // raw weight is zero.
                        decimal fixTare1 = fixResult && !string.IsNullOrEmpty(fixTare) && isPeel ? Convert.ToDecimal(fixTare) : Decimal.Zero;
                        if (Convert.ToDecimal(weightResult) == Decimal.Zero)
                            fixTare1 = Decimal.Zero;
                        if (language == "2")
                        {
                            EnglishCustomerScreen.getInstance().proWeight.Text = label4.Text = (Convert.ToDecimal(weightResult) - fixTare1).ToString("F3");
                            EnglishCustomerScreen.getInstance().tareCount.Text = label6.Text = (Convert.ToDecimal(tareResult) + fixTare1).ToString("F3");
                        }
                        else
                        {
                            CustomerScreen.CustomerScreen.getInstance().proWeight.Text = label4.Text = (Convert.ToDecimal(weightResult) - fixTare1).ToString("F3");
                            CustomerScreen.CustomerScreen.getInstance().tareCount.Text = label6.Text = (Convert.ToDecimal(tareResult) + fixTare1).ToString("F3");
                        }

                    }
                    else
                    {

                        // Without needTare the device weight and tare text are reformatted to
                        // three decimals and shown as-is.
                        if (language == "2")
                        {
                            EnglishCustomerScreen.getInstance().proWeight.Text = label4.Text = Convert.ToDecimal(weightResult).ToString("F3");
                            EnglishCustomerScreen.getInstance().tareCount.Text = label6.Text = Convert.ToDecimal(tareResult).ToString("F3");
                        }
                        else
                        {
                            CustomerScreen.CustomerScreen.getInstance().proWeight.Text = label4.Text = Convert.ToDecimal(weightResult).ToString("F3");
                            CustomerScreen.CustomerScreen.getInstance().tareCount.Text = label6.Text = Convert.ToDecimal(tareResult).ToString("F3");
                        }
                    }

                    //判断重量是否小于等于0的情况，将价格和重量设置为0
                    //判断首次重量是否小于等于0的情况，将实收金额设置为0
                    if (Convert.ToDecimal(label4.Text) <= 0)
                    {
                        // This block has no else. After it, the truncating calculation below also
                        // runs for zero or negative weights and overwrites beforeMaling,
                        // originSaleAmount and label10. Only actualAmount and label21 keep what
                        // this block set.
                        decimal firstSaleAmount = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);
                        if (ZheNum == 0)
                        { 
                            if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                            { 
                                label21.Text = "";
                            }
                            else
                            { 
                                label21.Text = "折前：" + firstSaleAmount.ToString("F2");
                            }

                        }
                        // The only assignment of actualAmount on this path, so it changes only
                        // when the weight is not positive.
                        actualAmount = Convert.ToDouble(firstSaleAmount);
                        beforeMaling = Math.Round(firstSaleAmount, 2).ToString();
                        originSaleAmount = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, beforeMaling)).ToString("F2");
                        if (language == "2")
                        {
                            EnglishCustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                        }
                        else
                        {
                            CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                        }
                        
                    }
                    //实时计算并赋值给实收金额
                    //4.折后价格的计算
                    //首先折后重量等于实际示数重量:label4.Text（称重组建），originSalePrice（价格）;
                    //(1)实收金额（折后金额）=折后重量*折后价格；label10（应收金额所在组建）
                    decimal currTotalAmount = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);//折后金额（实收金额）
                    // Runs for every weight, positive or not, after the block above, and sets
                    // label21 again from the same comparison.
                    if (ZheNum == 0)
                    {
                        if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                        {
                            label21.Text = "";
                        }
                        else
                        { 
                            label21.Text = "折前：" + currTotalAmount.ToString("F2");
                        }

                    }
                    //如果是浮点型的点换成0
                    if (!currTotalAmount.ToString().Contains("."))
                    {
                        // Adds an explicit scale when the product text has no point, so the Split
                        // below always finds two parts.
                        currTotalAmount = Convert.ToDecimal(currTotalAmount.ToString() + ".00");
                    }
                    // Reset on every call. These feed the two-decimal truncation of both products.
                    string intAmount = "";
                    string floatAmount = "";
                    string intSaleAmount = "";
                    string floatSaleAmount = "";
                    //截取小数点前面的数值
                    intAmount = currTotalAmount.ToString().Split('.')[0];
                    //截取小数点后面的数值
                    floatAmount = currTotalAmount.ToString().Split('.')[1];
                    // Same cut-not-round step as in the ARVAS path. A negative total such as
                    // -0.600 splits into "-0" and "600" and parses back to -0.60.
                    if (floatAmount.Length < 2)//小数点后面不够两位，补零
                    {
                        floatAmount = floatAmount + "0";
                        beforeMaling = decimal.Parse(intAmount + "." + floatAmount).ToString();
                    }
                    else
                    {
                        beforeMaling = decimal.Parse(intAmount + "." + floatAmount.Substring(0, 2)).ToString();
                    }
                    // Overwrites any value set in the non-positive block above with the truncated,
                    // saleItemMaling-free amount.
                    originSaleAmount = beforeMaling;
                    // The charged amount from label8, truncated to two places. It replaces
                    // whatever the non-positive block wrote to label10.
                    string tempAmount = (Convert.ToDecimal(label4.Text) * Convert.ToDecimal(label8.Text)).ToString();
                    if (!tempAmount.Contains("."))
                    {
                        tempAmount = tempAmount + ".00";
                    }
                    //截取小数点前面的数值
                    intSaleAmount = tempAmount.ToString().Split('.')[0];
                    //截取小数点后面的数值
                    floatSaleAmount = tempAmount.ToString().Split('.')[1];
                    if (floatSaleAmount.Length < 2)//小数点后面不够两位，补零
                    {
                        floatSaleAmount = floatSaleAmount + "0";
                        tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount).ToString();
                    }
                    else
                    {
                        tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount.Substring(0, 2)).ToString();
                    }
                   
                    // label10 and the customer screen's amount always end with this truncated
                    // value on this path.
                    if (language == "2")
                    {
                        EnglishCustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                    }
                    else
                    {
                        CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                    }
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("PBX"))//PBX固定地磅  SX-611-ZP
                {
                    // No scale is read on this path. It works on whatever weight label4 already
                    // shows. A negative weight returns with nothing changed, and non-numeric text
                    // such as 过载 throws into the catch.
                    if (Convert.ToDecimal(label4.Text) >= Decimal.Zero)
                    {
                        //实时计算并赋值给实收金额
                        decimal currTotalAmount = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);//折后金额（实收金额）
                        // Same label21 rule: only when ZheNum is 0, blank for equal prices,
                        // otherwise the total at originSalePrice.
                        if (ZheNum == 0)
                        { 
                            if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                            { 
                                label21.Text = "";
                            }
                            else
                            { 
                                label21.Text = "折前：" + currTotalAmount.ToString("F2");
                            }

                        }
                        // Unlike the QH path, actualAmount is set here for every non-negative
                        // weight, from the unrounded product.
                        actualAmount = Convert.ToDouble(currTotalAmount);
                        // Rounded to two places, midpoint to even. The truncating step below later
                        // replaces this value.
                        beforeMaling = Math.Round(currTotalAmount, 2).ToString();//原价
                        // A null malingDigits is treated as 2. This value is also replaced further
                        // down.
                        originSaleAmount = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, beforeMaling)).ToString("F2");
                        // label10 here goes through saleItemMaling, but it is overwritten a few
                        // steps later by the truncated product.
                        if (language == "2")
                        {
                            EnglishCustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                        }
                        else
                        {
                            CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                        }
                    }
                    else
                    {
                        // Leaves every label, lamp and amount as it was for a negative weight.
                        return;
                    }
                    //显示折扣价
                    decimal currTotalAmount1 = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);//折后金额（实收金额）
                    if (ZheNum == 0)
                    { 
                        if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                        { 
                            label21.Text = "";
                        }
                        else
                        { 
                            label21.Text = "折前：" + currTotalAmount1.ToString("F2");
                        }

                    }
                    //如果是浮点型的点换成0
                    if (!currTotalAmount1.ToString().Contains("."))
                    {
                        // Makes sure the text has a fraction part before the Split below.
                        currTotalAmount1 = Convert.ToDecimal(currTotalAmount1.ToString() + ".00");
                    }
                    // Reset on every call. These feed the two-decimal truncation.
                    string intAmount = "";
                    string floatAmount = "";
                    string intSaleAmount = "";
                    string floatSaleAmount = "";
                    //截取小数点前面的数值
                    intAmount = currTotalAmount1.ToString().Split('.')[0];
                    //截取小数点后面的数值
                    floatAmount = currTotalAmount1.ToString().Split('.')[1];
                    // Truncates to two decimals. For example 3.000 × 2.49 = 7.47000 gives 7.47,
                    // and a one-digit fraction is padded with a zero.
                    if (floatAmount.Length < 2)//小数点后面不够两位，补零
                    {
                        floatAmount = floatAmount + "0";
                        beforeMaling = decimal.Parse(intAmount + "." + floatAmount).ToString();
                    }
                    else
                    {
                        beforeMaling = decimal.Parse(intAmount + "." + floatAmount.Substring(0, 2)).ToString();
                    }
                    // Replaces the rounded, saleItemMaling-based value set earlier in this path.
                    originSaleAmount = beforeMaling;
                    // Weight times label8, cut to two decimals for label10.
                    string tempAmount = (Convert.ToDecimal(label4.Text) * Convert.ToDecimal(label8.Text)).ToString();
                    if (!tempAmount.Contains("."))
                    {
                        tempAmount = tempAmount + ".00";
                    }
                    //截取小数点前面的数值
                    intSaleAmount = tempAmount.ToString().Split('.')[0];
                    //截取小数点后面的数值
                    floatSaleAmount = tempAmount.ToString().Split('.')[1];
                    if (floatSaleAmount.Length < 2)//小数点后面不够两位，补零
                    {
                        floatSaleAmount = floatSaleAmount + "0";
                        tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount).ToString();
                    }
                    else
                    {
                        tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount.Substring(0, 2)).ToString();
                    }
                   
                    // The final label10 and customer-screen amount on this path come from this
                    // truncated value.
                    if (language == "2")
                    {
                        EnglishCustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                    }
                    else
                    {
                        CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                    }
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("CX"))//CX地磅秤
                {

                    // Same structure as the PBX path. No scale read happens, a negative label4
                    // returns at once, and non-numeric label4 text throws into the catch.
                    if (Convert.ToDecimal(label4.Text) >= Decimal.Zero)
                    {
                        //实时计算并赋值给实收金额
                        decimal currTotalAmount = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);//折后金额（实收金额）
                        if (ZheNum == 0)
                        { 
                            if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                            { 
                                label21.Text = "";
                            }
                            else
                            { 
                                label21.Text = "折前：" + currTotalAmount.ToString("F2");
                            }

                        }
                        // Set from the unrounded product for every non-negative weight, and not
                        // touched again later in this path.
                        actualAmount = Convert.ToDouble(currTotalAmount);
                        beforeMaling = Math.Round(currTotalAmount, 2).ToString();
                        // Overwritten below by the truncated amount, the same as in the PBX path.
                        originSaleAmount = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, beforeMaling)).ToString("F2");
                        if (language == "2")
                        {
                            EnglishCustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                        }
                        else
                        {
                            CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                        }

                    }
                    else
                    {
                        // A negative weight leaves all labels and amounts as they were.
                        return;
                    }

                    // Runs for every non-negative weight after the block above, so its truncated
                    // results are the ones that remain.
                    decimal currTotalAmount1 = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);//折后金额（实收金额）
                    if (ZheNum == 0)
                    { 
                        if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                        { 
                            label21.Text = "";
                        }
                        else
                        { 
                            label21.Text = "折前：" + currTotalAmount1.ToString("F2");
                        }

                    }
                    //如果是浮点型的点换成0
                    if (!currTotalAmount1.ToString().Contains("."))
                    {
                        // Gives the product a fraction part so the Split below has two parts.
                        currTotalAmount1 = Convert.ToDecimal(currTotalAmount1.ToString() + ".00");
                    }
                    string intAmount = "";
                    string floatAmount = "";
                    string intSaleAmount = "";
                    string floatSaleAmount = "";
                    //截取小数点前面的数值
                    intAmount = currTotalAmount1.ToString().Split('.')[0];
                    //截取小数点后面的数值
                    floatAmount = currTotalAmount1.ToString().Split('.')[1];
                    // Cuts to two decimals without rounding. One fraction digit is padded to two.
                    if (floatAmount.Length < 2)//小数点后面不够两位，补零
                    {
                        floatAmount = floatAmount + "0";
                        beforeMaling = decimal.Parse(intAmount + "." + floatAmount).ToString();
                    }
                    else
                    {
                        beforeMaling = decimal.Parse(intAmount + "." + floatAmount.Substring(0, 2)).ToString();
                    }
                    // The truncated amount replaces the saleItemMaling result set above.
                    originSaleAmount = beforeMaling;
                    // Weight times label8, truncated to two places for the charged amount.
                    string tempAmount = (Convert.ToDecimal(label4.Text) * Convert.ToDecimal(label8.Text)).ToString();
                    if (!tempAmount.Contains("."))
                    {
                        tempAmount = tempAmount + ".00";
                    }
                    //截取小数点前面的数值
                    intSaleAmount = tempAmount.ToString().Split('.')[0];
                    //截取小数点后面的数值
                    floatSaleAmount = tempAmount.ToString().Split('.')[1];
                    if (floatSaleAmount.Length < 2)//小数点后面不够两位，补零
                    {
                        floatSaleAmount = floatSaleAmount + "0";
                        tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount).ToString();
                    }
                    else
                    {
                        tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount.Substring(0, 2)).ToString();
                    }
                    
                    // label10 and the customer screen end with this truncated value.
                    if (language == "2")
                    {
                        EnglishCustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                    }
                    else
                    {
                        CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                    }
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("ABX"))
                {
                    // This local shares its name with the stable lamp field. The lamp is therefore
                    // reached through this.stableStatus further down in this path.
                    string ScaleWeight = "";
                    string stableStatus = "";
                    string TareWeight = "";
                    string zeroZone = "";
                    string tareType = "";
                    // fgetvalue fills all five strings through out parameters. Only the codes "S",
                    // "U", "Z" and "T" are tested below.
                    fgetvalue(10, out ScaleWeight, out stableStatus, out TareWeight, out zeroZone, out tareType);
                    // "S" turns the lamp red and enables confirm, and "U" does the reverse. Any
                    // other code leaves both as they were, and peelBtn is not touched on this
                    // path.
                    if (stableStatus == "S")
                    {
                        this.stableStatus.bColor = Color.Red;
                        confirmBtn.Enabled = true; 
                    }
                    else if (stableStatus == "U")
                    {

                        this.stableStatus.bColor = Color.White; 
                        confirmBtn.Enabled = false;
                    }
                    


                    //是否零位，零位亮牌
                    if (zeroZone == "Z")
                    {
                        // Besides colour, this path also toggles the zero lamp's Enabled state,
                        // which the other paths leave alone.
                        zeroStatus.bColor = Color.Red; 
                        zeroStatus.Enabled = true;
                    }
                    else
                    {
                        zeroStatus.bColor = Color.White;
                        zeroStatus.Enabled = false;
                    }
                    //是否去皮，去皮是红牌
                    if (tareType == "T")//去皮
                    {
                        // The tare lamp is red and enabled only for "T". Every other value turns
                        // it white and disabled.
                        tareStatus.bColor = Color.Red; 
                        tareStatus.Enabled = true;
                    }
                    else
                    {
                        tareStatus.bColor = Color.White; 
                        tareStatus.Enabled = false;
                    }
                
                    // ScaleWeight is parsed with Convert.ToDecimal below. Empty or non-numeric
                    // text throws into the catch before label4 changes.
                    weightResult = ScaleWeight;//重量
                    // The tare field is filled from TareWeight as returned by fgetvalue.
                    string tareResult = TareWeight;//皮重
                    //添加皮重
                    if (needTare)
                    {
                        // Same fixed-tare rule as the other paths: the tare applies only with
                        // fixResult, isPeel and a non-empty fixTare, and is dropped when the raw
                        // weight is zero.
                        decimal fixTare1 = fixResult && !string.IsNullOrEmpty(fixTare) && isPeel ? Convert.ToDecimal(fixTare) : Decimal.Zero;
                        if (Convert.ToDecimal(weightResult) == Decimal.Zero)
                            fixTare1 = Decimal.Zero;
                        if (language == "2")
                        {
                            EnglishCustomerScreen.getInstance().proWeight.Text = label4.Text = (Convert.ToDecimal(weightResult) - fixTare1).ToString("F3");
                            EnglishCustomerScreen.getInstance().tareCount.Text = label6.Text = (Convert.ToDecimal(tareResult) + fixTare1).ToString("F3");
                        }
                        else
                        {
                            CustomerScreen.CustomerScreen.getInstance().proWeight.Text = label4.Text = (Convert.ToDecimal(weightResult) - fixTare1).ToString("F3");
                            CustomerScreen.CustomerScreen.getInstance().tareCount.Text = label6.Text = (Convert.ToDecimal(tareResult) + fixTare1).ToString("F3");
                        }
                    }
                    else
                    {
                        // Without needTare the weight and tare strings are only reformatted to
                        // three decimals.
                        if (language == "2")
                        {
                            EnglishCustomerScreen.getInstance().proWeight.Text = label4.Text = Convert.ToDecimal(weightResult).ToString("F3");
                            EnglishCustomerScreen.getInstance().tareCount.Text = label6.Text = Convert.ToDecimal(tareResult).ToString("F3");
                        }
                        else
                        {
                            CustomerScreen.CustomerScreen.getInstance().proWeight.Text = label4.Text = Convert.ToDecimal(weightResult).ToString("F3");
                            CustomerScreen.CustomerScreen.getInstance().tareCount.Text = label6.Text = Convert.ToDecimal(tareResult).ToString("F3");
                        }
                    }
                    //判断重量是否小于等于0的情况，将价格和重量设置为0
                    if (Convert.ToDecimal(label4.Text) <= Decimal.Zero)
                    {
                        // As on the QH path, this block has no else. The truncating calculation
                        // below still runs and overwrites beforeMaling, originSaleAmount and
                        // label10, leaving actualAmount from here.
                        decimal firstSaleAmount = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);
                        if (ZheNum == 0)
                        { 
                            if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                            { 
                                label21.Text = "";
                            }
                            else
                            { 
                                label21.Text = "折前：" + firstSaleAmount.ToString("F2");
                            }

                        }
                        // actualAmount is assigned on this path only when the weight is not
                        // positive.
                        actualAmount = Convert.ToDouble(firstSaleAmount);
                        beforeMaling = Math.Round(firstSaleAmount, 2).ToString();
                        originSaleAmount = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, beforeMaling)).ToString("F2");
                        if (language == "2")
                        {
                            EnglishCustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                        }
                        else
                        {
                            CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                        }
                    }
                    //实时计算并赋值给实收金额
                    decimal currTotalAmount = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);//折后金额（实收金额）
                    // Evaluated for every weight after the optional block above, refreshing
                    // label21 from the product at originSalePrice.
                    if (ZheNum == 0)
                    { 
                        if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                        { 
                            label21.Text = "";
                        }
                        else
                        { 
                            label21.Text = "折前：" + currTotalAmount.ToString("F2");
                        }

                    }
                    //如果是浮点型的点换成0
                    if (!currTotalAmount.ToString().Contains("."))
                    {
                        // Ensures the text has a fraction part so the Split below has two parts.
                        currTotalAmount = Convert.ToDecimal(currTotalAmount.ToString() + ".00");
                    }
                    string intAmount = "";
                    string floatAmount = "";
                    string intSaleAmount = "";
                    string floatSaleAmount = "";
                    //截取小数点前面的数值
                    intAmount = currTotalAmount.ToString().Split('.')[0];
                    //截取小数点后面的数值
                    floatAmount = currTotalAmount.ToString().Split('.')[1];
                    // Truncation to two decimals. For example 0.755 × 4.00 = 3.02000 gives "3.02".
                    if (floatAmount.Length < 2)//小数点后面不够两位，补零
                    {
                        floatAmount = floatAmount + "0";
                        beforeMaling = decimal.Parse(intAmount + "." + floatAmount).ToString();
                    }
                    else
                    {
                        beforeMaling = decimal.Parse(intAmount + "." + floatAmount.Substring(0, 2)).ToString();
                    }
                    // Replaces any originSaleAmount written by the non-positive block.
                    originSaleAmount = beforeMaling;
                    // The charged amount from label8, cut to two decimals, which becomes the final
                    // label10.
                    string tempAmount = (Convert.ToDecimal(label4.Text) * Convert.ToDecimal(label8.Text)).ToString();
                    if (!tempAmount.Contains("."))
                    {
                        tempAmount = tempAmount + ".00";
                    }
                    //截取小数点前面的数值
                    intSaleAmount = tempAmount.ToString().Split('.')[0];
                    //截取小数点后面的数值
                    floatSaleAmount = tempAmount.ToString().Split('.')[1];
                    if (floatSaleAmount.Length < 2)//小数点后面不够两位，补零
                    {
                        floatSaleAmount = floatSaleAmount + "0";
                        tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount).ToString();
                    }
                    else
                    {
                        tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount.Substring(0, 2)).ToString();
                    }
                    // Mirrors the truncated amount onto the selected customer screen.
                    if (language == "2")
                    {
                        EnglishCustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                    }
                    else
                    {
                        CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                    }
                }
                else//耀华上海秤
                {
                    // Fills resultBytes and returns a code. Lamps, buttons and amounts change only
                    // for 0xF0, and codes other than -2, -1 and 0xF0 change nothing.
                    result = read_standard_stdcall(resultBytes);
                    switch (result)
                    {
                        // Sets label4 to text and label10 to 0.00 only. Lamps, buttons, label6 and
                        // the customer screen keep their previous values.
                        case -2: //过载
                            label4.Text = "过载";
                            label10.Text = "0.00";
                            break;
                        // Handled the same way as -2, with 欠载 as the text.
                        case -1: //欠载
                            label4.Text = "欠载";
                            label10.Text = "0.00";
                            break;
                        // Byte 0 holds flag bits, and the weight and tare follow as text in the
                        // buffer.
                        case 0XF0: //重量字符串
                            //返回的首位为标志位
                            byte preStatus = resultBytes[0];

                            // Bits 1, 2 and 4 are tested independently, so a byte of 5 means
                            // stable and tared but not at zero.
                            if ((preStatus & 1) == 1)//稳定
                            {
                                stableStatus.bColor = Color.Red;
                                peelBtn.Enabled = true;
                                confirmBtn.Enabled = true;
                            }
                            else
                            {
                                stableStatus.bColor = Color.White;
                                peelBtn.Enabled = false;
                                confirmBtn.Enabled = false;
                            }

                            //当标志是 00000010小于该值在返回 00000010 = 00000010得到true
                            //是否零位，零位亮牌
                            if ((preStatus & 2) == 2)//零位
                            {
                                zeroStatus.bColor = Color.Red;
                            }
                            else
                            {
                                zeroStatus.bColor = Color.White;
                            }
                            //是否去皮，去皮是红牌
                            if ((preStatus & 4) == 4)//去皮
                            {
                                tareStatus.bColor = Color.Red;
                            }
                            else
                            {
                                tareStatus.bColor = Color.White;
                            }

                            //小于10斤的情况，返回数值为“ 0.740”,除斤外其他单位为“  0.3040”
                            if (Convert.ToDouble(Encoding.Default.GetString(resultBytes, 1, 6)) < 10 && Convert.ToDouble(Encoding.Default.GetString(resultBytes, 1, 6)) >= 0)
                            {
                                // For a six-character value from 0 up to but not including 10, the
                                // first character is dropped. For example " 3.250" becomes
                                // "3.250". Larger or negative readings keep all six characters.
                                weightResult = Encoding.Default.GetString(resultBytes, 2, 5);
                            }
                            else
                            {
                                weightResult = Encoding.Default.GetString(resultBytes, 1, 6);
                            }
                            //添加皮重
                            if (needTare)
                            {
                                // Same fixed-tare rule as the other paths. The zero check below
                                // compares the raw trimmed weight before any tare is subtracted.
                                decimal fixTare1 = fixResult && !string.IsNullOrEmpty(fixTare) && isPeel ? Convert.ToDecimal(fixTare) : Decimal.Zero;
                                if (Convert.ToDecimal(weightResult) == Decimal.Zero)
                                    fixTare1 = Decimal.Zero;
                                if (language == "2")
                                {
                                    EnglishCustomerScreen.getInstance().proWeight.Text = label4.Text = (Convert.ToDecimal(weightResult) - fixTare1).ToString("F3");
                                    // Tare is read as six characters starting at byte 9, parsed as
                                    // decimal, with the fixed tare added.
                                    EnglishCustomerScreen.getInstance().tareCount.Text = label6.Text = (Convert.ToDecimal(Encoding.Default.GetString(resultBytes, 9, 6)) + fixTare1).ToString("F3");
                                }
                                else
                                {
                                    CustomerScreen.CustomerScreen.getInstance().proWeight.Text = label4.Text = (Convert.ToDecimal(weightResult) - fixTare1).ToString("F3");
                                    CustomerScreen.CustomerScreen.getInstance().tareCount.Text = label6.Text = (Convert.ToDecimal(Encoding.Default.GetString(resultBytes, 9, 6)) + fixTare1).ToString("F3");
                                }

                            }
                            else
                            {
                                if (language == "2")
                                {
                                    EnglishCustomerScreen.getInstance().proWeight.Text = label4.Text = Convert.ToDecimal(weightResult).ToString("F3");
                                    // Without needTare the tare text from bytes 9 to 14 is shown
                                    // as parsed, to three decimals.
                                    EnglishCustomerScreen.getInstance().tareCount.Text = label6.Text = Convert.ToDecimal(Encoding.Default.GetString(resultBytes, 9, 6)).ToString("F3");
                                }
                                else
                                {
                                    CustomerScreen.CustomerScreen.getInstance().proWeight.Text = label4.Text = Convert.ToDecimal(weightResult).ToString("F3");
                                    CustomerScreen.CustomerScreen.getInstance().tareCount.Text = label6.Text = Convert.ToDecimal(Encoding.Default.GetString(resultBytes, 9, 6)).ToString("F3");
                                }
                            }

                            //判断重量是否小于等于0的情况，将价格和重量设置为0
                            if (Convert.ToDecimal(label4.Text) <= 0)
                            {
                                // Unlike the QH and ABX paths, this branch has an else, so a
                                // non-positive weight keeps the rounded, saleItemMaling-based
                                // amounts set here.
                                decimal firstSaleAmount = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);
                                if (ZheNum == 0)
                                { 
                                    if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                                    { 
                                        label21.Text = "";
                                    }
                                    else
                                    { 
                                        label21.Text = "折前：" + firstSaleAmount.ToString("F2");
                                    }

                                }
                                // On this path actualAmount is set only for non-positive weights.
                                actualAmount = Convert.ToDouble(firstSaleAmount);
                                beforeMaling = Math.Round(firstSaleAmount, 2).ToString();
                                // A null malingDigits is treated as 2. The saleItemMaling result
                                // is formatted to two decimals.
                                originSaleAmount = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, beforeMaling)).ToString("F2");
                                if (language == "2")
                                {
                                    // label10 is weight times label8 as doubles, rounded to two
                                    // places and passed through saleItemMaling.
                                    EnglishCustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                                }
                                else
                                {
                                    CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits == null ? 2 : (int)malingDigits, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                                }
                            }
                            else
                            {
                                //实时计算并赋值给实收金额
                                //4.折后价格的计算   大部分商品，折后价格的算法也是这样算的。
                                //首先折后重量等于实际示数重量:label4.Text（称重组建），originSalePrice（价格）;
                                //(1)实收金额（折后金额）=折后重量*折后价格；label10（应收金额所在组建）
                                decimal currTotalAmount = Convert.ToDecimal(label4.Text) * Convert.ToDecimal(originSalePrice);
                                // For positive weights label21 follows the same ZheNum and price
                                // comparison as the other paths.
                                if (ZheNum == 0)
                                { 
                                    if (Convert.ToDecimal(originSalePrice) == Convert.ToDecimal(label8.Text))
                                    { 
                                        label21.Text = "";
                                    }
                                    else
                                    { 
                                        label21.Text = "折前：" + currTotalAmount.ToString("F2");
                                    }

                                }
                                //如果是浮点型的点换成0
                                if (!currTotalAmount.ToString().Contains("."))
                                {
                                    // Adds an explicit scale when the product text has no point,
                                    // so the Split below yields a fraction part.
                                    currTotalAmount = Convert.ToDecimal(currTotalAmount.ToString() + ".00");
                                }
                                string intAmount = "";
                                string floatAmount = "";
                                string intSaleAmount = "";
                                string floatSaleAmount = "";
                                //截取小数点前面的数值
                                intAmount = currTotalAmount.ToString().Split('.')[0];
                                //截取小数点后面的数值
                                floatAmount = currTotalAmount.ToString().Split('.')[1];
                                // Cuts the product to two decimals without rounding, for example
                                // 9.97500 becomes 9.97.
                                if (floatAmount.Length < 2)//小数点后面不够两位，补零
                                {
                                    floatAmount = floatAmount + "0";
                                    beforeMaling = decimal.Parse(intAmount + "." + floatAmount).ToString();
                                }
                                else
                                {
                                    beforeMaling = decimal.Parse(intAmount + "." + floatAmount.Substring(0, 2)).ToString();
                                }
                                // originSaleAmount is the truncated product here, with no
                                // saleItemMaling step.
                                originSaleAmount = beforeMaling;
                                // Weight times label8, truncated the same way for label10 and the
                                // customer screen.
                                string tempAmount = (Convert.ToDecimal(label4.Text) * Convert.ToDecimal(label8.Text)).ToString();
                                if (!tempAmount.Contains("."))
                                {
                                    tempAmount = tempAmount + ".00";
                                }
                                //截取小数点前面的数值
                                intSaleAmount = tempAmount.ToString().Split('.')[0];
                                //截取小数点后面的数值
                                floatSaleAmount = tempAmount.ToString().Split('.')[1];
                                if (floatSaleAmount.Length < 2)//小数点后面不够两位，补零
                                {
                                    floatSaleAmount = floatSaleAmount + "0";
                                    tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount).ToString();
                                }
                                else
                                {
                                    tempAmount = decimal.Parse(intSaleAmount + "." + floatSaleAmount.Substring(0, 2)).ToString();
                                }
                                if (language == "2")
                                {
                                    EnglishCustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                                }
                                else
                                {
                                    CustomerScreen.CustomerScreen.getInstance().amount.Text = label10.Text = tempAmount.ToString();
                                }
                            }
                            // Ends the 0xF0 case. The other handled codes have already returned
                            // from the switch.
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Set on any exception from any path. Nothing in this method clears it on a later
                // successful read.
                promptInfo.Text = "获取称重失败，请检查硬件或驱动是否正常，秤型号是否正确！";
                // Only ex.Message is logged, tagged with the window and method name.
                logger.Error("GetWeightWin getWeight exception:" + ex.Message);
            }
        }

    }
}
