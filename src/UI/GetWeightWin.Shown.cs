/*
 * Opens the weighing scale when the form is first shown, choosing one branch per scale code: the
 * Brand field covers five codes, and a ScaleBrand key in pos.ini covers one more. The branches
 * differ in how readings arrive. Some register DisplayIS1Info as a native-library callback and
 * open the port, ABX and QH start timer1 once their port opens, ARVAS sets m_openFlag, and JY
 * parses each received serial line itself. The JY handler fills the weight, tare and amount labels
 * and mirrors them on a customer screen. That screen is picked by the language field, which
 * getPosLanguage loads from the database.
 */
using DevExpress.XtraEditors;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json.Linq;
using NLog;
using PosCommons;
using PosCommons.CommonMethod;
using PosCommons.CustomerScreen;
using PosCommons.Database;
using PosCommons.Model.SerialModel;
using PosCommons.Model.UserModel;
using PosCommons.OperateIniFile;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PosCommons.UI
{
    public partial class GetWeightWin : Form
    {
        private void GetWeightWin_Shown(object sender, EventArgs e)
        {
            string scaleBrand;
            #region 获取连接普乐打开秤串口
            // Brand holds one value at a time, so at most one of the five Brand branches runs. The
            // ini-driven JY branch is tested separately and can run after any of them.
            if (!string.IsNullOrEmpty(Brand) && Brand.Equals("PBX"))
            {
                try
                {
                    // Scans every Plug and Play entity and keeps those whose Name contains "(COM",
                    // which is how serial ports show up in this list.
                    System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("select * from Win32_PnPEntity");
                    System.Management.ManagementObjectCollection collection = searcher.Get();
                    foreach (System.Management.ManagementBaseObject obj in collection)
                    {
                        if (obj.Properties["Name"].Value != null && obj.Properties["Name"].Value.ToString().Contains("(COM"))
                        {
                            string comName = obj.Properties["Name"].Value.ToString();
                            // For a name like "USB-SERIAL CH340 (COM3)", the replacements below
                            // strip the adapter text and both parentheses, leaving "COM3" for
                            // __Open. There is no break, so every matching device is processed.
                            if (comName.ToString().Contains("USB-SERIAL CH340"))
                            {
                                // The callback is registered before __Open so it is already set
                                // when the library starts reporting readings.
                                is1Info = new DllClass.IS1Info(DisplayIS1Info);
                                DllClass.__SetCallBackFunc("IS1INFO", is1Info);
                                comName = comName.Replace("USB-SERIAL CH340", "").Trim();
                                comName = comName.Replace("(", "").Trim();
                                comName = comName.Replace(")", "").Trim();
                                int PortBaudRate = Convert.ToInt32("9640");
                                bool IsSuccess = DllClass.__Open(comName.Trim(), PortBaudRate);
                                if (IsSuccess)
                                {
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Info(ex.Message);
                    promptInfo.Text = "获取称重失败，请检查硬件或驱动是否正常，秤型号是否正确！";
                    logger.Error("GetWeightWin GetWeightWin_Shown:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                }
            }
            #endregion

            #region 获取川下打开秤串口
            if (!string.IsNullOrEmpty(Brand) && Brand.Equals("CX"))
            {
                try
                {
                    // Registers the same DisplayIS1Info callback as the PBX branch, then opens a
                    // fixed port name at 9600 baud. The result is reported only through
                    // promptInfo.
                    is1Info = new DllClass.IS1Info(DisplayIS1Info);
                    DllClass.__SetCallBackFunc("IS1INFO", is1Info);
                    string PortName = "COM2";
                    int PortBaudRate = Convert.ToInt32("9600");
                    bool IsSuccess = DllClass.__Open(PortName, PortBaudRate);
                    if (IsSuccess)
                    {
                        promptInfo.Text = "串口打开成功";
                    }
                    else
                    {
                        promptInfo.Text = "串口打开失败";
                    }
                }
                catch (Exception ex)
                {
                    logger.Info(ex.Message);
                    promptInfo.Text = "获取称重失败，请检查硬件或驱动是否正常，秤型号是否正确！";
                    logger.Error("GetWeightWin GetWeightWin_Shown:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                }
            }
            #endregion

            #region 获取安宝通打开秤串口
            if (!string.IsNullOrEmpty(Brand) && Brand.Equals("ABX"))
            {
                try
                {
                    string PortName = "COM2";
                    // The port is fixed to COM2, and timer1 is enabled only when fOpenPort reports
                    // success.
                    if (fOpenPort(PortName))
                    {
                        timer1.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    logger.Info(ex.Message);
                    promptInfo.Text = "获取称重失败，请检查硬件或驱动是否正常，秤型号是否正确！";
                    logger.Error("GetWeightWin GetWeightWin_Shown:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                }
            }
            #endregion

            #region 巧华获取打开秤串口

            if (!string.IsNullOrEmpty(Brand) && Brand.Equals("QH"))
            {
                try
                {

                    // This turns off WinForms cross-thread checking for every control in the
                    // process, not only this form, so code on other threads can write to controls
                    // without raising an exception.
                    Control.CheckForIllegalCrossThreadCalls = false; //跨线程窗口的处理操作
                    //动态库的路径
                    hModuleScale = CallLib.Load_library("ScaleLib.dll");

                    // A failed library load only reads the last Win32 error. Execution still
                    // continues to OpenPort.
                    if (hModuleScale == IntPtr.Zero)
                    {
                        int Zaya = Marshal.GetLastWin32Error();
                    }
                    int gIndex, gBaud;
                    // Port index 2 and 9600 baud are parsed from fixed strings, so this branch
                    // always opens the same port.
                    gIndex = int.Parse("2");//串口号
                    gBaud = int.Parse("9600");//波特率

                    if (CallLib.OpenPort(gIndex, gBaud) == 1)//成功打开返回1，失败返回0
                    {
                        timer1.Enabled = true;
                    }

                }
                catch (Exception ex)
                {
                    promptInfo.Text = "获取称重失败，请检查硬件或驱动是否正常，秤型号是否正确！";
                    logger.Error("GetWeightWin GetWeightWin_Shown:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                }
            }
            #endregion


            #region 铨盛秤获取打开秤串口

            if (!string.IsNullOrEmpty(Brand) && Brand.Equals("ARVAS"))
            {
                //打开串口操作,模拟USB打开，连接方式
                string[] str = System.IO.Ports.SerialPort.GetPortNames();
                // The enumerator is declared outside the try so the finally block can dispose it.
                // This branch has no catch, so a WMI or conversion exception leaves the Shown
                // handler.
                ManagementObjectCollection.ManagementObjectEnumerator manage = null;
                string sName = "";
                string MatchEncoderName = "USB\\VID_0EB8&PID_2200\\SER_CDC";
                string Query = "SELECT * FROM WIN32_PnPEntity";//Win32_PnPEntity将多个设备关联 

                ManagementObjectSearcher query = new ManagementObjectSearcher("root\\CIMV2", Query);

                try
                {
                    manage = query.Get().GetEnumerator();
                    while (manage.MoveNext())
                    {
                        ManagementObject obj = (ManagementObject)manage.Current;
                        // Strings.InStr returns a 1-based position, or 0 when the text is absent,
                        // so devices whose Caption has no "(COM" are skipped. Conversions.ToString
                        // turns a null Caption into an empty string.
                        if (Strings.InStr(Conversions.ToString(obj["Caption"]), "(COM", CompareMethod.Binary) <= 0)
                        { continue; }

                        // Only a device whose DeviceID equals MatchEncoderName exactly is used.
                        if (!(obj["DeviceID"].ToString().Equals(MatchEncoderName)))
                        { continue; }
                        sName = obj["Name"].ToString();

                        // The regex deletes every character that is not a digit or a dot, so a
                        // name ending in "(COM5)" yields "5" and port number 5.
                        int nPort = System.Convert.ToInt32(Regex.Replace(sName, @"[^\d.\d]", ""));

                        // The continuous-output request is sent whatever Init returns. Only a
                        // return of 1 sets m_openFlag, and the loop stops at the first matching
                        // device either way.
                        int num = DllDeclare.MtArivaComm_Init(nPort, 9600,  7, 1, 2);
                        DllDeclare.MtProtocol_StartContinueOutputScaleWgtTareInfo();
                        if (num == 1)
                        {
                            m_openFlag = 1;
                        }
                        break;
                    }

                }
                finally
                {
                    if (manage != null)
                        manage.Dispose();
                }

            }

            #endregion

            #region 金辉科技获取打开秤串口
            // Reads key ScaleBrand in section Config of pos.ini, resolved against the current
            // working directory, with an empty default. An empty or missing value skips the JY
            // branch.
            scaleBrand = OperateIniFile.OperateIniFile.ReadIniData("Config", "ScaleBrand", "", ".\\pos.ini");

            if (!string.IsNullOrEmpty(scaleBrand) && scaleBrand.Equals("JY"))
            {
                try
                {
                    // Stops any polling started above, since JY readings arrive through the serial
                    // data event instead of timer1.
                    timer1.Enabled = false;
                    timer1.Stop();

                    jyHelper = new JYScaleHelper();
                    jyHelper.InitSerialPort();
                    // The handler is attached before jyHelper.Open is called, so it is in place
                    // when data starts arriving.
                    jyHelper.SerialDataReceivedEventHandler = (s, ev) =>
                    {
                        try
                        {
                            // ReadLine waits for a complete line, so each event handles one whole
                            // frame.
                            String text = jyHelper.sp.ReadLine();
                            if (!string.IsNullOrEmpty(text))
                            {
                                // Fixed columns: status in chars 0–1, net weight in chars 3–9 and
                                // tare in chars 11–17. A line shorter than 18 characters throws,
                                // and the catch below shows the failure prompt.
                                string status = text.Substring(0, 2);  //重量状态 ST：稳定
                                string peel = text.Substring(11, 7).Trim();  //皮重数值
                                string pWeight = text.Substring(3, 7).Trim(); //净重
                                // Closes the gap after a minus sign: "-  1.250" becomes "-" +
                                // "1.250" = "-1.250", so Convert.ToDecimal can parse it.
                                if (!string.IsNullOrEmpty(pWeight) && pWeight.Substring(0, 1).Equals("-"))
                                {
                                    pWeight = pWeight.Substring(0, 1) + pWeight.Substring(1).Trim();
                                }
                                // Only a stable ("ST") reading lights the stable indicator red and
                                // enables the peel and confirm buttons. Any other status disables
                                // both.
                                if (!string.IsNullOrEmpty(status) && status.Equals("ST"))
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
                                // The tare indicator turns red only for a positive tare. A
                                // non-numeric tare field throws here and is handled by the catch
                                // below.
                                if (!string.IsNullOrEmpty(peel) && Convert.ToDecimal(peel) > 0)
                                {
                                    tareStatus.bColor = Color.Red;
                                }
                                else
                                {
                                    tareStatus.bColor = Color.White;
                                }
                                Decimal fixedTare;
                                // With needTare set, a fixed tare from fixTare is added on top of
                                // the scale's own tare. When saleStatus is "2", the existing
                                // fixResult is reused instead of calling FixedPeeling again.
                                if (needTare)
                                {
                                    if (saleStatus != "2")
                                    {
                                        fixResult = FixedPeeling("", productId, new byte[32]);
                                    }
                                    //是否包皮
                                    fixedTare = fixResult && !string.IsNullOrEmpty(fixTare) && isPeel ? Convert.ToDecimal(fixTare) : 0;
                                    // The fixed tare is dropped for an over/under-range reading or
                                    // zero weight, so an empty pan never shows a negative net. UF
                                    // and OF are tested first, so Convert.ToDecimal never sees
                                    // those codes.
                                    if (!string.IsNullOrEmpty(pWeight) && (pWeight.Equals("UF") || pWeight.Equals("OF") || Convert.ToDecimal(pWeight) == 0))
                                    {
                                        fixedTare = 0;
                                    }
                                    // UF and OF are shown as text rather than as a number, on both
                                    // the form and the customer screen.
                                    if (!string.IsNullOrEmpty(pWeight) && (pWeight.Equals("UF") || pWeight.Equals("OF")))
                                    {
                                        if (language == "2")
                                        {
                                            label4.Text = EnglishCustomerScreen.getInstance().proWeight.Text = pWeight;
                                        }
                                        else
                                        {
                                            label4.Text = CustomerScreen.CustomerScreen.getInstance().proWeight.Text = pWeight;
                                        }
                                    }
                                    else
                                    {
                                        if (language == "2")
                                        {
                                            // Example: net 1.250 with a fixed tare of 0.050
                                            // displays 1.200. The tare field then shows the scale
                                            // tare plus 0.050.
                                            label4.Text = EnglishCustomerScreen.getInstance().proWeight.Text = (Convert.ToDecimal(pWeight) - fixedTare).ToString("N3");
                                        }
                                        else
                                        {
                                            label4.Text = CustomerScreen.CustomerScreen.getInstance().proWeight.Text = (Convert.ToDecimal(pWeight) - fixedTare).ToString("N3");
                                        }
                                    }
                                    if (language == "2")
                                    {
                                        label6.Text = EnglishCustomerScreen.getInstance().tareCount.Text = (Convert.ToDecimal(peel) + fixedTare).ToString("F3");
                                    }
                                    else
                                    {
                                        label6.Text = CustomerScreen.CustomerScreen.getInstance().tareCount.Text = (Convert.ToDecimal(peel) + fixedTare).ToString("F3");
                                    }
                                }
                                else
                                {
                                    // Without needTare, the scale's net and tare values are
                                    // displayed as received, formatted to three decimals.
                                    if (!string.IsNullOrEmpty(pWeight) && (pWeight.Equals("UF") || pWeight.Equals("OF")))
                                    {
                                        if (language == "2")
                                        {

                                            label4.Text = EnglishCustomerScreen.getInstance().proWeight.Text = pWeight;
                                        }
                                        else
                                        {
                                            label4.Text = CustomerScreen.CustomerScreen.getInstance().proWeight.Text = pWeight;
                                        }
                                    }
                                    else
                                    {
                                        if (language == "2")
                                        {
                                            label4.Text = EnglishCustomerScreen.getInstance().proWeight.Text = Convert.ToDecimal(pWeight).ToString("N3");
                                        }
                                        else
                                        {
                                            label4.Text = CustomerScreen.CustomerScreen.getInstance().proWeight.Text = Convert.ToDecimal(pWeight).ToString("N3");
                                        }
                                    }
                                    if (language == "2")
                                    {
                                        label6.Text = EnglishCustomerScreen.getInstance().tareCount.Text = Convert.ToDecimal(peel).ToString("F3");
                                    }
                                    else
                                    {
                                        label6.Text = CustomerScreen.CustomerScreen.getInstance().tareCount.Text = Convert.ToDecimal(peel).ToString("F3");
                                    }
                                }
                                //金额
                                if (!string.IsNullOrEmpty(pWeight) && !pWeight.Equals("UF") && !pWeight.Equals("OF"))
                                {
                                    // actualAmount keeps the unrounded product. beforeMaling is
                                    // that value rounded to 2 decimals and passed through
                                    // saleItemMaling, which uses 2 digits when malingDigits is
                                    // null. Example: 1.200 × 12.50 = 15.00.
                                    var pAmount = Convert.ToDouble(label4.Text) * Convert.ToDouble(originSalePrice);
                                    actualAmount = pAmount;
                                    beforeMaling = Math.Round(pAmount, 2).ToString();
                                    originSaleAmount = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits ?? 2, beforeMaling)).ToString("F2");
                                    if (language == "2")
                                    {
                                        // The displayed amount multiplies by the price text in
                                        // label8 rather than originSalePrice, and goes through the
                                        // same rounding and saleItemMaling step.
                                        label10.Text = EnglishCustomerScreen.getInstance().amount.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits ?? 2, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                                    }
                                    else
                                    {
                                        label10.Text = CustomerScreen.CustomerScreen.getInstance().amount.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits ?? 2, Math.Round(Convert.ToDouble(label4.Text) * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                                    }
                                }
                                else
                                {
                                    // For UF or OF there is no usable weight, so every amount
                                    // field is set from zero.
                                    var pAmount = 0D;
                                    actualAmount = pAmount;
                                    beforeMaling = Math.Round(pAmount, 2).ToString();
                                    originSaleAmount = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits ?? 2, beforeMaling)).ToString("F2");
                                    if (language == "2")
                                    {
                                        label10.Text = EnglishCustomerScreen.getInstance().amount.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits ?? 2, Math.Round(Convert.ToDouble("0") * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                                    }
                                    else
                                    {
                                        label10.Text = CustomerScreen.CustomerScreen.getInstance().amount.Text = Convert.ToDecimal(saleItemMaling(malingWay, malingDigits ?? 2, Math.Round(Convert.ToDouble("0") * Convert.ToDouble(label8.Text), 2).ToString())).ToString("F2");
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any parse or display error in a frame only shows the prompt and
                            // logs. The handler keeps running for the next line.
                            promptInfo.Text = "获取称重失败，请检查硬件或驱动是否正常，秤型号是否正确！";
                            logger.Error("GetWeightWin GetWeightWin_Shown:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                        }
                    };

                    // Opens the port only after the handler is attached. A failure here is
                    // reported by the outer catch.
                    jyHelper.Open();

                }
                catch (Exception ex)
                {
                    promptInfo.Text = "获取称重失败，请检查硬件或驱动是否正常，秤型号是否正确！";
                    logger.Error("GetWeightWin GetWeightWin_Shown:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                }


                #endregion
            }
            // For these two product ids, a configured SerialModel port and a window opened from a
            // sale, GetMaxNum is called. This runs whichever scale branch ran.
            if ((productId == "10003" || productId == "1010254") && !string.IsNullOrEmpty(SerialModel.PortName) && fromSale)//打印序列号
            {
                SerialModel.GetMaxNum();
            }
        }

        /// <summary>
        /// Sets language to the LANGUAGE column of the first SYSTEM_INFO_CSALE row for the login
        /// store. It falls back to "1" when there is no row or the column is empty. A value of "2"
        /// makes the JY handler write to the English customer screen.
        /// </summary>
        public void getPosLanguage()
        {
            DataBase db = new DataBase();
            // A null store id becomes an empty string, and single quotes are doubled before the id
            // is concatenated into the SQL literal.
            var storeId = (Convert.ToString(UserLoginModel.PRODUCT_STORE_ID) ?? "").Replace("'", "''");
            var sql = "SELECT * from SYSTEM_INFO_CSALE where PRODUCT_STORE_ID= '" + storeId + "' ";
            List<Dictionary<string, Object>> resultList = db.getDictionaryList(sql);
            if (resultList.Count > 0)
            {
                language = UtilValidate.isNotEmpty(resultList[0]["LANGUAGE"]) ? resultList[0]["LANGUAGE"].ToString() : "1";
            }
            else
            {
                language = "1";
            }
        }

        /// <summary>
        /// The designer components container is disposed only on an explicit Dispose (disposing
        /// true). Base form cleanup always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

    }
}
