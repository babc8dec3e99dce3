/*
 * Shows live scale readings for a weighing window and mirrors them to the customer screen, which
 * is the English one when language is "2" and the Chinese one otherwise. It also handles the
 * cancel, zero, tare and confirm buttons, choosing the scale driver by brand. DisplayIS1Info sets
 * the stability indicator red only on status "S", and peelBtn_Click refuses to tare unless it is
 * red. A fixed tare loaded by FixedPeeling into fixTare is subtracted from the shown weight while
 * needTare, fixResult and isPeel hold. Cancelling a positive sale weight writes an operation log
 * and sends a capture request on a thread-pool thread. saleItemMaling rounds amounts by
 * truncating, rounding up or rounding to nearest.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Newtonsoft.Json;

using PosCommons.CommonMethod;
using PosCommons.CustomerScreen;
using PosCommons.Database;
using PosCommons.Database.BLL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.UUID;
using PosCommons.OperateIniFile;

using NLog;
using PosCommons.NetWork;
using System.Data.OleDb;
using PosCommons.Model.Temp;


namespace PosCommons.UI
{
    public partial class GetWeightWin : Form
    {
        #region 界面初始化数据
        /// <summary>
        /// Turns one scale reading into the weight and tare labels. Status "F" (overflow or not
        /// zeroed) and "U" (unstable) clear the indicator, disable confirm and return before any
        /// label changes, so the last shown weight stays. "S" sets red and enables confirm. Any
        /// other status keeps the previous indicator and confirm state but still updates the
        /// labels.
        /// </summary>
        public void DisplayIS1Info(string status, String sign, String Weight, string fUnit, int flag)
        {
            try
            {
                String se = status;
                String e = Weight;
                String s = sign;
                            
                switch (se)
                {
                    case "F":
                        stableStatus.bColor = Color.White;
                        confirmBtn.Enabled = false;
                        promptInfo.Text = "重量溢出或没有开机归零";
                        return;
                    case "S":
                        stableStatus.bColor = Color.Red;
                        confirmBtn.Enabled = true;
                        promptInfo.Text = "重量稳定";
                        break;
                    case "U":
                        stableStatus.bColor = Color.White;
                        confirmBtn.Enabled = false;
                        promptInfo.Text = "重量不稳定";
                        return;
                    default:
                        break;
                }

                // These guards look at the unsigned Weight text, before the sign is joined to it.
                // Null, empty or negative text leaves the labels unchanged. Non-numeric text makes
                // Convert.ToDecimal throw, and the outer catch logs it.
                if (null == e)
                {
                    return;
                }
                if (e.ToString() == "")
                {
                    return;
                }
                if (Convert.ToDecimal(e) < 0)
                {
                    return;
                }

                // The tare is read into a 256-character buffer, and its text is parsed as a
                // decimal below. If that text does not parse, the exception goes to the outer
                // catch and the labels are not updated.
                StringBuilder IntX = new StringBuilder(256);
                bool RSL = DllClass.__ReadTare("1234", IntX);
                String Tare = IntX.ToString();

                // Joins the sign and the digits into one number. For example, sign "-" and Weight
                // " 1.250" give "-1.250", which fails the >= 0 test and zeroes both screens.
                s = s.Trim() + Weight.Trim();
                s = s.Trim();
                if (Convert.ToDecimal(s) >= 0)
                {
                    if (needTare)
                    {
                        // The fixed tare counts only when a lookup succeeded (fixResult), fixTare
                        // is set and isPeel is on. For example, a reading of 1.250 with fixTare
                        // 0.050 shows 1.200 as the weight, and the read tare plus 0.050 as the
                        // tare.
                        decimal fixWeight = (fixResult && !string.IsNullOrEmpty(fixTare) && isPeel) ? Convert.ToDecimal(fixTare) : 0;
                        // On an empty pan the fixed tare is dropped, so the weight shows 0.000
                        // instead of -0.050.
                        if (Convert.ToDecimal(s.ToString()) == 0)
                            fixWeight = 0;

                        // Each chained assignment writes the same text to the form label and to
                        // the customer-screen field.
                        if (language == "2")
                        {
                            label4.Text = PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().proWeight.Text = (Convert.ToDecimal(s) - fixWeight).ToString("F3");
                            label6.Text = PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().tareCount.Text = (Convert.ToDecimal(Tare) + fixWeight).ToString("F3");
                        }
                        else
                        {
                            label4.Text = PosCommons.CustomerScreen.CustomerScreen.getInstance().proWeight.Text = (Convert.ToDecimal(s) - fixWeight).ToString("F3");
                            label6.Text = PosCommons.CustomerScreen.CustomerScreen.getInstance().tareCount.Text = (Convert.ToDecimal(Tare) + fixWeight).ToString("F3");
                        }
                    }
                    else
                    {
                        if (language == "2")
                        {
                            label4.Text = PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().proWeight.Text = Convert.ToDecimal(s).ToString("F3");
                            label6.Text = PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().tareCount.Text = Convert.ToDecimal(Tare).ToString("F3");
                        }
                        else
                        {
                            label4.Text = PosCommons.CustomerScreen.CustomerScreen.getInstance().proWeight.Text = Convert.ToDecimal(s).ToString("F3");
                            label6.Text = PosCommons.CustomerScreen.CustomerScreen.getInstance().tareCount.Text = Convert.ToDecimal(Tare).ToString("F3");
                        }
                    }
                }
                else
                {
                    // A negative total resets the fields on both customer screens, whatever the
                    // language, and label4 and label6 end at "0.000".
                    label4.Text = PosCommons.CustomerScreen.CustomerScreen.getInstance().proWeight.Text = "0.000";
                    label6.Text = PosCommons.CustomerScreen.CustomerScreen.getInstance().tareCount.Text = "0.000";

                    label4.Text = PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().proWeight.Text = "0.000";
                    label6.Text = PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().tareCount.Text = "0.000";
                }
            }
            catch (Exception e)
            {
                logger.Error("GetWeightWin DisplayIS1Info:" + e.Message + "获取导致当前异常的示例：" + e.InnerException?.ToString());
            }
        }
        #endregion

        #region 固定皮重判断
        /// <summary>
        /// Loads the product's fixed tare into fixTare and returns true when isPeeling is "Y" and a
        /// product id is given. When sale status is "2" it uses WMqueryProTare, and otherwise
        /// queryProTareW. Both fill productTakeTares by ref. Otherwise it returns false and leaves
        /// fixTare as it was.
        /// </summary>
        private bool FixedPeeling(string resultWeight, string productId, byte[] p)
        {
            if (isPeeling == "Y" && !string.IsNullOrEmpty(productId))
            {
                if (saleStatus == "2")
                {
                    ReturnBaseModel rm1 = DbBLL.WMqueryProTare(productId, storeId, saleStatus, ref productTakeTares);
                    if (rm1 == null || rm1.flag == "F")
                    {
                        // The error dialog is shown, and the method then still goes on to read
                        // productTakeTares.
                        NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.ERROR, rm1.msg);
                    }
                    if (productTakeTares.Count > 0)
                    {
                        // The loop returns on its first pass, so only the first tare entry's
                        // quantity is used.
                        foreach (ProductTakeTare ptt in productTakeTares)
                        {
                            fixTare = ptt.quantity.ToString();
                            return true;
                        }
                    }
                    else
                    {
                        // No configured tare still counts as a result, with "0" as the fixed tare.
                        fixTare = "0";
                        return true;
                    }
                }
                else
                {
                    ReturnBaseModel rm = DbBLL.queryProTareW(productId, storeId, saleStatus, ref productTakeTares);
                    if (rm == null || rm.flag == "F")
                    {
                        NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.ERROR, rm.msg);
                    }
                    if (productTakeTares.Count > 0)
                    {
                        foreach (ProductTakeTare ptt in productTakeTares)
                        {
                            fixTare = ptt.quantity.ToString();
                            return true;
                        }
                    }
                    else
                    {
                        fixTare = "0";
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Resets needTare for the next weighing, then closes the scale connections and the window.
        /// A positive weight in a sale first records a cancel log through getStoreSaleOprLog.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            try
            {
                needTare = true;

                // Under-load ("欠载") or over-load ("过载") text in label4 would make
                // Convert.ToDecimal below throw. This branch closes the drivers and the window
                // first, skipping the log and the customer-screen reset.
                if (label4.Text == "欠载" || label4.Text == "过载")
                {
                    if (!string.IsNullOrEmpty(Brand) && Brand.Equals("ABX"))
                    {
                        fClosePort();
                    }
                    if (!string.IsNullOrEmpty(Brand) && Brand.Equals("QH"))
                    {
                        CallLib.CloseScale();
                    }
                    if (jyHelper != null)
                    {
                        jyHelper.Close();
                    }
                    timer1.Stop();
                    timer1.Enabled = false;
                    Close();
                    return;
                }

                // A shown weight of 0.000 or less writes no log, even in a sale.
                if (Convert.ToDecimal(label4.Text) > 0)
                {
                    if (fromSale)
                    {
                        getStoreSaleOprLog();
                    }
                }

                if (!string.IsNullOrEmpty(Brand) && Brand.Equals("ABX"))
                {
                    fClosePort();
                }

                if (!string.IsNullOrEmpty(Brand) && Brand.Equals("QH"))
                {
                    CallLib.CloseScale();
                }

                // timer1 is stopped before Close, so no further tick updates the labels during
                // shutdown.
                timer1.Stop();
                timer1.Enabled = false;

                // Only the customer screen for the active language is cleared here. Name is set
                // empty, price and amount to "0.00", weight and tare to "0.000".
                if (language == "2")
                {
                    PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().proName.Text = "";
                    PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().unitPrice.Text = "0.00";
                    PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().tareCount.Text = "0.000";
                    PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().proWeight.Text = "0.000";

                    PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().label10.Text = "0.00";
                    PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                }
                else
                {
                    PosCommons.CustomerScreen.CustomerScreen.getInstance().proName.Text = "";
                    PosCommons.CustomerScreen.CustomerScreen.getInstance().unitPrice.Text = "0.00";
                    PosCommons.CustomerScreen.CustomerScreen.getInstance().tareCount.Text = "0.000";
                    PosCommons.CustomerScreen.CustomerScreen.getInstance().proWeight.Text = "0.000";

                    PosCommons.CustomerScreen.CustomerScreen.getInstance().label10.Text = "0.00";
                    PosCommons.CustomerScreen.CustomerScreen.getInstance().amount.Text = "0.00";
                }

                label6.Text = "0.000";

                Close();

                if (jyHelper != null)
                {
                    jyHelper.Close();
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetWeightWin cancelBtn_Click:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
            }
        }

        #region 清零判断
        /// <summary>
        /// Zeroes the scale through the driver for its brand. JY is chosen from the ScaleBrand
        /// value in pos.ini, read on every click, and takes precedence. The other brands are
        /// checked against the Brand field.
        /// </summary>
        private void sendZeroBtn_Click(object sender, EventArgs e)
        {
            try
            {
                string brand = OperateIniFile.OperateIniFile.ReadIniData("Config", "ScaleBrand", "", @".\pos.ini");
                if (!string.IsNullOrEmpty(brand) && brand.Equals("JY"))
                {
                    if (jyHelper != null)
                    {
                        string error = "";
                        jyHelper.ZeroScale(ref error);
                    }
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("ARVAS"))
                {
                    // ARVAS commands are sent only when m_openFlag is nonzero; otherwise the click
                    // does nothing.
                    if (m_openFlag == 0)
                    {
                        return;
                    }
                    int ret = DllDeclare.MtProtocol_DoScaleZero();
                    CheckCommandExecuteResult(ret);
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("QH"))
                {
                    CallLib.Zero();
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("PBX"))
                {
                    // PBX and CX share the same __Zero call and result texts.
                    if (DllClass.__Zero("1234"))
                    {
                        promptInfo.Text = "清零成功";
                    }
                    else
                    {
                        promptInfo.Text = "清零失败";
                    }
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("CX"))
                {
                    if (DllClass.__Zero("1234"))
                    {
                        promptInfo.Text = "清零成功";
                    }
                    else
                    {
                        promptInfo.Text = "清零失败";
                    }
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("ABX"))
                {
                    // ABX sends the zero command twice in a row.
                    for (var j = 0; j < 2; j++)
                    {
                        fsetzero();
                    }
                }
                else
                {
                    // The fallback driver reports a code. 240 is shown as success, the listed
                    // negative and small positive codes get their own messages, and any other
                    // value shows "清零失败" (zeroing failed).
                    int lr1 = 0;
                    try
                    {
                        lr1 = send_zero_stdcall();
                        switch (lr1)
                        {
                            case -1:
                                promptInfo.Text = "异常";
                                break;
                            case -2:
                                promptInfo.Text = "数传通讯异常";
                                break;
                            case -3:
                                promptInfo.Text = "数传内：语法、逻辑/无法执行、内部函数错误";
                                break;
                            case -8:
                                promptInfo.Text = "与IDNET_Service连接失败";
                                break;
                            case -9:
                                promptInfo.Text = "与IDNET_Service数据通讯错误";
                                break;
                            case 1:
                                promptInfo.Text = "非稳定状态且处于非欠载状态禁止清零";
                                break;
                            case 2:
                                promptInfo.Text = "负载超出去皮范围";
                                break;
                            case 3:
                                promptInfo.Text = "过载超出去皮范围";
                                break;
                            case 240:
                                promptInfo.Text = "清零成功";
                                break;
                            default:
                                promptInfo.Text = "清零失败";
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A driver exception is swallowed here, so promptInfo keeps its previous
                        // text and timer2 is still started.
                        ex.Message.ToString();
                    }
                    // Only this branch starts timer2. Its tick clears promptInfo, so the other
                    // brands' messages stay until overwritten.
                    timer2.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Reached when an exception is not caught by the inner try, for example from the
                // ini read or a branch without its own try.
                promptInfo.Text = "获取清零失败，请检查硬件或驱动是否正常，秤型号是否正确！";
                logger.Error("GetWeightWin sendZeroBtn_Click exception:" + ex.Message);
            }
        }

        /// <summary>
        /// Turns an ARVAS command result into prompt text. A nonzero ret clears the prompt. A ret
        /// of 0 asks the scale for a status code and shows it as "code - text", for example 31
        /// gives "31 - 重量欠载" (under load).
        /// </summary>
        private void CheckCommandExecuteResult(int ret)
        {
            if (ret == 0)
            {
                int statusCode = 1;
                ret = DllDeclare.MtProtocol_GetScaleStatusCode(ref statusCode);
                // A second result of 1 means the status code was read. Any other value shows
                // "一般错误" (general error) without a code.
                if (ret == 1)
                {
                    string statusInfo = statusCode.ToString() + " - ";
                    switch (statusCode)
                    {
                        case 1:
                            statusInfo += "一般错误"; break;
                        case 2:
                            statusInfo += "数据校准错误"; break;
                        case 10:
                            statusInfo += "命令号错误"; break;
                        case 11:
                            statusInfo += "无效单价参数"; break;
                        case 12:
                            statusInfo += "无效皮重参数"; break;
                        case 13:
                            statusInfo += "商品描述错误"; break;
                        case 20:
                            statusInfo += "重量不稳定"; break;
                        case 21:
                            statusInfo += "重量无变化"; break;
                        case 22:
                            statusInfo += "无可用商品描述"; break;
                        case 30:
                            statusInfo += "重量太小于设定值"; break;
                        case 31:
                            statusInfo += "重量欠载"; break;
                        case 32:
                            statusInfo += "重量超载"; break;
                        case 33:
                            statusInfo += "总价数据溢出"; break;
                        case 34:
                            statusInfo += "重量数据无效"; break;
                        default:
                            statusInfo += "UNKNOWN_ERROR";
                            break;
                    }
                    promptInfo.Text = statusInfo;
                }
                else
                {
                    promptInfo.Text = "一般错误";
                }
            }
            else
            {
                promptInfo.Text = "";
            }
        }
        #endregion
        #region 去皮判断

        /// <summary>
        /// Tares the scale using the same brand dispatch as zeroing. It first requires the red
        /// indicator, which DisplayIS1Info sets only for stable status "S".
        /// </summary>
        private void peelBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (stableStatus.bColor != System.Drawing.Color.Red)
                {
                    NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.ERROR, "去皮失败，秤台不稳定！");
                    // timer1 is switched back on after the warning, so readings keep flowing.
                    timer1.Enabled = true;
                    return;
                }
                string brand = OperateIniFile.OperateIniFile.ReadIniData("Config", "ScaleBrand", "", @".\pos.ini");
                if (!string.IsNullOrEmpty(brand) && brand.Equals("JY"))
                {
                    if (jyHelper != null)
                    {
                        String error = "";
                        jyHelper.TareScale(ref error);
                    }
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("ARVAS"))
                {
                    if (m_openFlag == 0)
                    {
                        return;
                    }
                    int ret = DllDeclare.MtProtocol_DoScalePushbuttonTare();
                    CheckCommandExecuteResult(ret);
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("QH"))
                {
                    CallLib.Tare();
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("PBX"))
                {
                    if (DllClass.__Tare("1234"))
                    {
                        promptInfo.Text = "去皮成功";
                    }
                    else
                    {
                        promptInfo.Text = "去皮失败";
                    }
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("CX"))
                {
                    if (DllClass.__Tare("1234"))
                    {
                        promptInfo.Text = "去皮成功";
                    }
                    else
                    {
                        promptInfo.Text = "去皮失败";
                    }
                }
                else if (!string.IsNullOrEmpty(Brand) && Brand.Equals("ABX"))
                {
                    // ABX sends the tare command twice in a row.
                    for (var i = 0; i < 2; i++)
                    {
                        fsettare();
                    }
                }
                else
                {
                    // The fallback driver writes the tare into a 32-byte buffer. Codes map to
                    // messages as in zeroing, with 240 as success.
                    int lr = 0;
                    byte[] bResult = new byte[32];
                    try
                    {
                        lr = set_tare_bykey_stdcall(bResult);
                        switch (lr)
                        {
                            case -1:
                                promptInfo.Text = "IDNET_Service与串口通讯异常";
                                break;
                            case -2:
                                promptInfo.Text = "DNET_Service与数传通讯异常";
                                break;
                            case -3:
                                promptInfo.Text = "与数传语法、逻辑/无法执行、内部函数错误";
                                break;
                            case -8:
                                promptInfo.Text = "与IDNET_Service连接失败";
                                break;
                            case 1:
                                promptInfo.Text = "不合法规禁止操作";
                                break;
                            case 2:
                                promptInfo.Text = "欠载";
                                break;
                            case 3:
                                promptInfo.Text = "过载超出去皮范围";
                                break;
                            case 5:
                                promptInfo.Text = "数据处理异常";
                                break;
                            case 240:
                                promptInfo.Text = "去皮成功";
                                // All 32 bytes are decoded with the system default encoding and
                                // shown with three decimals. A parse failure lands in the catch
                                // below and shows the hardware/driver message instead of the
                                // success text.
                                label6.Text = Convert.ToDecimal(Encoding.Default.GetString(bResult, 0, 32)).ToString("F3");
                                break;
                            default:
                                promptInfo.Text = "去皮失败";
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        promptInfo.Text = "获取去皮失败，请检查硬件或驱动是否正常，秤型号是否正确！";
                    }
                    timer2.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetWeightWin peelBtn_Click:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
            }
        }
        /// <summary>
        /// timer2 is one-shot: its first tick turns it off and clears the prompt that a zero or
        /// tare left.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            promptInfo.Text = "";
        }
        #endregion

        #region 确认提交
        /// <summary>
        /// Resets needTare and releases the scale connection for the brand. For JY from pos.ini,
        /// jyHelper is closed and timer1 keeps running. For every other brand, timer1 is disabled.
        /// ABX and QH also close their ports.
        /// </summary>
        private void confirmBtn_Click(object sender, EventArgs e)
        {
            try
            {
                needTare = true;

                string brand = OperateIniFile.OperateIniFile.ReadIniData("Config", "ScaleBrand", "", @".\pos.ini");

                // Text such as "欠载" in label4 makes this parse throw, and the catch below logs it
                // before any connection is closed.
                if (Convert.ToDecimal(label4.Text) > 0)
                {
                    if (fromSale)
                    {
                    }
                }

                if (!string.IsNullOrEmpty(brand) && brand.Equals("JY"))
                {
                    if (jyHelper != null)
                    {
                        jyHelper.Close();
                    }
                }
                else
                {
                    timer1.Enabled = false;
                }
                if (!string.IsNullOrEmpty(Brand) && Brand.Equals("ABX"))
                {
                    fClosePort();
                }
                if (!string.IsNullOrEmpty(Brand) && Brand.Equals("QH"))
                {
                    CallLib.CloseScale();
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetWeightWin confirmBtn_Click:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
            }
        }
        #endregion
        #region 单据提交至服务端
        /// <summary>
        /// Records one weighing-cancel entry in the sale operation log. A capture id is made first
        /// and passed both to the capture request and to CAPTURE_ID, which links the two records.
        /// </summary>
        private void getStoreSaleOprLog()
        {
            try
            {
                //发送抓拍指令 
                cancelJK = SetUpUUID.getSaleCancelJK();
                // monitor runs on a thread-pool thread, so the HTTP post does not block the UI.
                // The id travels as the state object.
                ThreadPool.QueueUserWorkItem(monitor, cancelJK);

                DateTime postingDate = default(DateTime);
                // postingDate is filled by ref and stays default(DateTime) if the call does not
                // set it.
                ReturnBaseModel rbm = DbBLL.getPostingData(storeId, ref postingDate);   //获取出单日期

                List<StoreSaleOprLog> ssols = new List<StoreSaleOprLog>();
                StoreSaleOprLog ssol = new StoreSaleOprLog();
                ssol.OPR_ID = Guid.NewGuid().ToString();
                ssol.POSTING_DATE = postingDate;
                ssol.STORE_ID = Model.UserModel.UserLoginModel.PRODUCT_STORE_ID;
                ssol.PRODUCT_ID = productId;
                ssol.PRODUCT_NAME = label2.Text;
                // labDate must hold a parseable date string; otherwise the catch below shows the
                // failure tip and nothing is inserted.
                ssol.BEGIN_TIME = Convert.ToDateTime(labDate);
                ssol.QUANTITY = label4.Text;
                ssol.UNIT_PRICE = label10.Text;
                ssol.IS_SYNC = "0";
                // Formatting to "yyyy-MM-dd HH:mm:ss" and parsing back drops fractions of a
                // second, for example 10:15:30.482 becomes 10:15:30. OPR_TIME reuses this value,
                // so both times are equal.
                ssol.WEIGH_TIME = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                ssol.OPR_TYPE = 0;
                ssol.OPR_TIME = ssol.WEIGH_TIME;
                ssol.CREATED_STAMP = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                ssol.CAPTURE_ID = cancelJK;
                ssols.Add(ssol);

                ReturnBaseModel rm = DbBLL.InsertStoreSaleOprLog(ssols);
            }
            catch (Exception ex)
            {
                logger.Error("GetWeightWin getStoreSaleOprLog:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                TipsDialog.show("提示信息", "商品日志记录写入失败，请稍后再试！");
                // The tip's second field is set to 3, and its timer is enabled after it is shown.
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Runs off the UI thread and touches no controls. It looks up the store's monitoring
        /// device and, if one is set, posts the store id, capture id, device serial and order type
        /// "C" as form-encoded text.
        /// </summary>
        private void monitor(object obj)
        {
            string cancelJK = (string)obj;
            //1、获取设备号  
            string devNum = getMonitEquipment();
            string orderType = "C";
            if (!string.IsNullOrEmpty(devNum))
            {
                //2、调用抓拍接口    
                string paramJson = "storeId=" + Model.UserModel.UserLoginModel.PRODUCT_STORE_ID + "&orderId=" + cancelJK + "&deviceSerial=" + devNum + "&orderType=" + orderType;
                string targetUrl = CommonMethod.SystemCommon.getStringSystemParam("STORE_CAPTURE");
                logger.Info("购买商品监控图片抓拍URL：" + targetUrl + "  参数：" + paramJson);
                // "capture" is appended directly to the STORE_CAPTURE value, so that value must
                // already end with the path separator.
                string resultJson = RestClient.post(targetUrl + "capture", paramJson);
                logger.Info("抓拍返回结果：" + resultJson);
            }
            else
            {
                logger.Info("门店号为：" + Model.UserModel.UserLoginModel.PRODUCT_STORE_ID + "，设备号未维护：" + devNum);
            }
        }

        /// <summary>
        /// Returns the MONIT_EQUIPMENT of the first PRODUCT_STORE row for the logged-in store, or
        /// "" when there is no row or the column is empty. A null store id is sent as DBNull.
        /// </summary>
        private string getMonitEquipment()
        {
            string dev = "";
            DataBase db = new DataBase();
            string sql = " SELECT * FROM PRODUCT_STORE WHERE PRODUCT_STORE_ID=@productStoreId";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@productStoreId", (object)Model.UserModel.UserLoginModel.PRODUCT_STORE_ID ?? DBNull.Value) };
            List<Model.Temp.ProductStore> entities1 = db.GetDataSql<Model.Temp.ProductStore>(sql.ToString(), parameters);
            if (entities1 != null && entities1.Count > 0)
            {
                if (!string.IsNullOrEmpty(entities1[0].MONIT_EQUIPMENT))
                {
                    dev = entities1[0].MONIT_EQUIPMENT;
                }
            }
            return dev;
        }
        /// <summary>
        /// Writes one SalePosLog row for the given operation type. The total comes from label10,
        /// the product id goes to OPERAT, and the weight text goes to REMARK. Any failure,
        /// including a non-numeric label10, shows an error dialog instead.
        /// </summary>
        private void getSalePosLog(String operatType)
        {
            try
            {
                DateTime postingDate = default(DateTime);
                ReturnBaseModel rbm = DbBLL.getPostingData(storeId, ref postingDate);   //获取出单日期
                List<SalePosLog> spls = new List<SalePosLog>();
                SalePosLog spl = new SalePosLog();
                spl.STORE_ID = Model.UserModel.UserLoginModel.PRODUCT_STORE_ID;
                spl.SERIALNO = Guid.NewGuid().ToString();
                spl.OPERAT_DATE = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                spl.POSTING_DATE = postingDate;
                spl.POS_NO = scaleId;
                spl.USER_ID = Model.UserModel.UserLoginModel.USER_LOGIN_ID;
                spl.OPERAT_TYPE = operatType;
                spl.OPERAT_TOTAL = Convert.ToDecimal(label10.Text);
                spl.OPERAT = productId;
                spl.REMARK = label4.Text;
                spl.IS_SYNC = "0";
                spl.CREATED_STAMP = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                spls.Add(spl);

                ReturnBaseModel rm = DbBLL.InsertAllItemData(spls);
            }
            catch (Exception ex)
            {
                logger.Error("GetWeightWin  getSalePosLog exception:" + ex.Message);
                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.ERROR, "商品数据操作日志失败,请稍后再试!");
            }
        }
    
        /// <summary>
        /// Maps a UOM id to its DESCRIPTION. When no row is found or the query fails, it returns
        /// the id itself, so callers always get displayable text.
        /// </summary>
        private string queryUomDes(string uomId)
        {
            try
            {
                string sql = "SELECT DESCRIPTION FROM UOM WHERE UOM_ID = @uomId";
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("uomId", uomId);
                DataRow dr = this.db.GetDataRow(sql, param);
                if (dr != null)
                {
                    return dr["DESCRIPTION"].ToString();
                }
                return uomId;
            }
            catch (Exception ex)
            {
                logger.Error("GetWeightWin queryUomDes:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                TipsDialog.show("提示信息", "查询商品类型/单价失败，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
                return uomId;
            }
        }
        #endregion

        #region 商品金额抹零
        /// <summary>
        /// Rounds an amount to malingDigits decimals by the mode in malingWay: "10" truncates, "20"
        /// rounds up, "30" rounds to nearest, and any other value returns the F2-formatted amount.
        /// On an exception, whatever amount holds at that point is returned.
        /// </summary>
        public string saleItemMaling(string malingWay, int malingDigits, string amount)
        {
            try
            {
                string malingAmount = "0.00";
                // Callers pass Math.Round(x, 2).ToString(), which drops trailing zeros ("15" for
                // 15.00), so the amount is brought to two decimals first.
                amount = Convert.ToDecimal(amount).ToString("F2");
                // Truncation keeps malingDigits digits after the point, for example "15.67" gives
                // "15.6" for 1 and "15.67" for 2. For 0 the cut keeps the point and "00" is
                // appended, so "15.67" gives "15.00". More than two digits makes Substring throw,
                // and the amount comes back from the catch.
                if (malingWay == "10")
                {
                    if (malingDigits != 0)
                        malingAmount = amount.Substring(0, amount.IndexOf(".") + malingDigits + 1);
                    else
                        malingAmount = amount.Substring(0, amount.IndexOf(".") + malingDigits + 1) + "00";
                }
                else if (malingWay == "20")
                {
                    //取整和四舍五入先进行判断是否>0再进行抹零
                    if (malingDigits == 2)
                        malingAmount = amount;
                    else if (malingDigits == 1)
                    {
                        // Round-up to one decimal: any nonzero last digit adds 0.1 to the cut
                        // value, for example "15.67" gives 15.6 + 0.1 = "15.70", and "15.60" stays
                        // "15.60". A malingDigits outside 0 to 2 leaves the result "0.00".
                        if (Convert.ToInt16(amount.Substring(amount.Length - 1, 1)) > 0)
                        {
                            malingAmount = (Convert.ToDouble(amount.Substring(0, amount.Length - 1)) + 0.1).ToString("F2");
                        }
                        else
                            malingAmount = amount.Substring(0, amount.Length - 1) + "0";
                    }
                    else if (malingDigits == 0)
                    {
                        // Round-up to whole units: any nonzero cents add 1, for example "15.67"
                        // gives "16.00", and "15.00" stays "15.00".
                        if ((Convert.ToInt16(amount.Substring(amount.Length - 2, 2))) > 0)
                        {
                            malingAmount = (Convert.ToDouble(amount.Substring(0, amount.Length - 3)) + 1).ToString("F2");
                        }
                        else
                            malingAmount = amount.Substring(0, amount.Length - 3) + ".00";
                    }
                }
                else if (malingWay == "30")
                {
                    // Math.Round on a decimal uses banker's rounding by default, so 15.65 at one
                    // digit gives 15.6. The result is not padded, for example "15.6" instead of
                    // "15.60".
                    malingAmount = Math.Round(Convert.ToDecimal(amount), malingDigits).ToString();
                }
                else
                {
                    malingAmount = amount;
                }

                return malingAmount;
            }
            catch (Exception ex)
            {
                logger.Error("GetWeightWin saleItemMaling:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());

                return amount;
            }
        }
        #endregion
    }
}
