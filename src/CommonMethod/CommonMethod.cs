/*
 * Wraps local hardware access. NetworkAdapterHelper reads a MAC address through WMI.
 * PosScaleHelper calls tare, clear-tare and zero functions in a native DLL and turns their integer
 * return codes into Chinese prompt messages. ScaleHelpers performs the same scale operations
 * through an APIClient connection to a service on the local machine. PosScaleHelper keeps no state
 * and reports through a ref string, while ScaleHelpers holds one client that is opened in its
 * constructor and shared by every method until ReleaseResourse disconnects it and sets it to null,
 * after which Listen and the scale methods return false or do nothing.
 */
namespace PosCommons.CommonMethod
{
    using System;
    using System.Management;
    using System.Runtime.InteropServices;
    using PosCommons.Model;
    using NLog;
    using IND880.Advance.APIClient;
    using System.Web.Configuration;
    using IND880.Advance.APIClient.Events;
    using System.Threading;
    using IND880.Advance.APIClient.APIServiceReference;

    /// <summary>
    /// 网卡帮助类
    /// </summary>
    public static class NetworkAdapterHelper
    {
        /// <summary>
        /// Walks the Win32_NetworkAdapterConfiguration instances in the order WMI returns them. It
        /// returns the MAC address of the first adapter that has IP enabled and at least one IP
        /// address. If no adapter qualifies, the result is the empty string set below, so callers
        /// must handle an empty result.
        /// </summary>
        public static string getLocalMacAddr()
        {
            string addr = "";
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // The IPEnabled check comes first, so the IPAddress array is read only for
                // adapters that report IP as enabled.
                if ((bool)mo["IPEnabled"] == true)
                {
                    string[] ips = (string[])mo["IPAddress"];
                    if (ips.Length > 0)
                    {
                        addr = mo["MACAddress"].ToString();
                        return addr;
                    }
                }
            }
            return addr;
        }
    }

    /// <summary>
    /// 电子秤类
    /// </summary>
    public class PosScaleHelper
    {
        //去皮数值读取标准
        [DllImport(@"pos_ad_dll.dll", EntryPoint = "read_baseinfo_stdcall",
                    CallingConvention = CallingConvention.StdCall,
                    CharSet = CharSet.Ansi)]
        static extern int read_baseinfo_stdcall(byte[] str);
        //校正数值读取标准
        [DllImport(@"pos_ad_dll.dll", EntryPoint = "read_standard_stdcall",
             CallingConvention = CallingConvention.StdCall,
           CharSet = CharSet.Ansi)]
        public static extern int read_standard_stdcall(byte[] str);
        //清零
        [DllImport(@"pos_ad_dll.dll", EntryPoint = "send_zero_stdcall",
                 CallingConvention = CallingConvention.StdCall,
               CharSet = CharSet.Ansi)]
        static extern int send_zero_stdcall();
        //去皮
        [DllImport(@"pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall,
           EntryPoint = "set_tare_bykey_stdcall", CharSet = CharSet.Ansi)]
        static extern int set_tare_bykey_stdcall(byte[] str);
        //清皮
        [DllImport(@"pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall,
           EntryPoint = "clear_tare", CharSet = CharSet.Ansi)]
        static extern int clear_tare(byte[] str);

        /// <summary>
        /// 去皮方法
        /// </summary>
        /// <param name="promptInfo">提示信息</param>
        public static void TareScale(ref string promptInfo)
        {
            // ret keeps 0 only if the native call throws, and in that case the exception is
            // rethrown before ret is used.
            int ret = 0;
            // The 32-byte buffer is passed to the native function, but nothing here reads it
            // afterwards.
            Byte[] byte1 = new Byte[32];
            try
            {
                ret = set_tare_bykey_stdcall(byte1);
                // Negative codes give connection and communication messages, and 1, 2, 3 and 5
                // give scale-state messages. Code 240 leaves promptInfo exactly as the caller
                // passed it, and every other code gives the generic tare failure text. A caller
                // can only tell the 240 case apart by checking whether promptInfo changed. For
                // example, -9 has no case here, so it falls to the default branch.
                switch (ret)
                {
                    case -1:
                        promptInfo = "IDNET_Service与串口通讯异常";
                        break;
                    case -2:
                        promptInfo = "DNET_Service与数传通讯异常";
                        break;
                    case -3:
                        promptInfo = "与数传语法、逻辑/无法执行、内部函数错误";
                        break;
                    case -8:
                        promptInfo = "与IDNET_Service连接失败";
                        break;
                    case 1:
                        promptInfo = "不合法规禁止操作";
                        break;
                    case 2:
                        promptInfo = "欠载";
                        break;
                    case 3:
                        promptInfo = "过载超出去皮范围";
                        break;
                    case 5:
                        promptInfo = "数据处理异常";
                        break;
                    // No message is set for 240, so the caller's initial promptInfo value is kept.
                    case 240:
                        break;
                    default:
                        promptInfo = "去皮失败";
                        break;
                }
            }
            catch (Exception e)
            {
                // Native call failures, such as a missing DLL, reach the caller here. ClearScale
                // and ZeroScale below report them through promptInfo instead.
                throw e;
            }
        }

        /// <summary>
        /// 清皮方法
        /// </summary>
        /// <param name="promptInfo">提示信息</param>
        public static void ClearScale(ref string promptInfo)
        {
            //返回值
            int ret = 0;
            // As in TareScale, this buffer is handed to the native call and never read back.
            Byte[] byte1 = new Byte[32];
            try
            {
                // 清皮
                ret = clear_tare(byte1);
                // Uses the same code table as TareScale, plus -9 for a data error with the
                // service. Code 240 again leaves promptInfo untouched, and any unlisted code, such
                // as 4, gives the clear-tare failure text.
                switch (ret)
                {
                    case -1:
                        promptInfo = "IDNET_Service与串口通讯异常";
                        break;
                    case -2:
                        promptInfo = "IDNET_Service与数传通讯异常";
                        break;
                    case -3:
                        promptInfo = "与数传语法、逻辑/无法执行、内部函数错误";
                        break;
                    case -8:
                        promptInfo = "与IDNET_Service连接失败";
                        break;
                    case -9:
                        promptInfo = "与IDNET_Service数据通讯错误";
                        break;
                    case 1:
                        promptInfo = "不合法规禁止操作";
                        break;
                    case 2:
                        promptInfo = "欠载";
                        break;
                    case 3:
                        promptInfo = "过载超出去皮范围";
                        break;
                    case 5:
                        promptInfo = "数据处理异常";
                        break;
                    case 240:
                        break;
                    default:
                        promptInfo = "清皮失败";
                        break;
                }
            }
            catch (System.Exception e)
            {
                // Exceptions from the native call are not rethrown here; promptInfo is set to the
                // failure message instead.
                e.Message.ToString();
                // The caller sees a native failure exactly as it sees an unlisted return code,
                // because both set the same text.
                promptInfo = "清皮失败";
            }
        }

        /// <summary>
        /// Zeroes the scale through the native DLL, takes no buffer, and reports through promptInfo
        /// in the same way as ClearScale. Its code table differs from the tare functions: it has no
        /// case for 5, so 5 falls to the default zero-failure text, and 240 leaves promptInfo
        /// unchanged.
        /// </summary>
        public static void ZeroScale(ref string promptInfo)
        {
            //返回值
            int ret = 0;
            try
            {
                //清零执行
                ret = send_zero_stdcall();
                // Codes 1 to 3 carry zero-specific meanings here, such as the refusal to zero
                // while the scale is unstable and not underloaded.
                switch (ret)
                {
                    case -1:
                        promptInfo = "异常";
                        break;
                    case -2:
                        promptInfo = "数传通讯异常";
                        break;
                    case -3:
                        promptInfo = "数传内：语法、逻辑/无法执行、内部函数错误";
                        break;
                    case -8:
                        promptInfo = "与IDNET_Service连接失败";
                        break;
                    case -9:
                        promptInfo = "与IDNET_Service数据通讯错误";
                        break;
                    case 1:
                        promptInfo = "非稳定状态且处于非欠载状态禁止清零";
                        break;
                    case 2:
                        promptInfo = "负载超出去皮范围";
                        break;
                    case 3:
                        promptInfo = "过载超出去皮范围";
                        break;
                    case 240:
                        break;
                    default:
                        promptInfo = "清零失败";
                        break;
                }
            }
            catch (System.Exception e)
            {
                // As in ClearScale, exceptions are not rethrown and promptInfo is set to the failure message.
                e.Message.ToString();
                // Any exception from the native call ends up with the same text as an unlisted
                // return code.
                promptInfo = "清零失败";
            }
        }
    }

    /// <summary>
    /// 电子秤封装类
    /// </summary>
    public class ScaleHelpers
    {
        /// <summary>
        /// 日志
        /// </summary>
        private NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 设备
        /// </summary>
        public APIClient m_Client;

        /// <summary>
        /// 委托
        /// </summary>
        public EventHandler<ScaleWeightDataEventArgs> ScaleWeightReceivedEventHandler { set; get; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public ScaleHelpers()
        {
            try
            {
                // The field has no initializer, so during construction this branch always runs.
                if (m_Client == null)
                {
                    m_Client = new APIClient("127.0.0.1", 19002);
                    // Weight data is requested only after the connection is made, because Terminal
                    // is reached through the connected client.
                    m_Client.ConnectToServer("This is the client");
                    m_Client.Terminal.SetNeedWeightData(true);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// 设备监听方法
        /// </summary>
        public void Listen()
        {
            // Clears any tare before subscribing to weight events. The subscription takes the
            // delegate held in ScaleWeightReceivedEventHandler at this moment, so the property
            // must be set before Listen is called. Any exception, including one rethrown by
            // ClearScale, is swallowed here, and the subscription is then skipped without notice.
            try
            {
                ClearScale();
                // Subscribes to scale 1 by index, while the tare and zero methods act on
                // CurrentScale.
                m_Client.Terminal.Scale(1).ScaleWeightReceived += ScaleWeightReceivedEventHandler;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void ReleaseResourse()
        {
            // A second call returns here, because the first call has already set m_Client to null.
            if (m_Client == null) return;
            // A client that has already disconnected is simply dropped without removing the event
            // subscription.
            if (m_Client.IsConnected == false)
            {
                m_Client = null;
            }
            else
            {
                // Removes the delegate the property holds now. If the property was changed after
                // Listen, this is not the delegate that was subscribed.
                if (ScaleWeightReceivedEventHandler != null)
                {
                    m_Client.Terminal.Scale(1).ScaleWeightReceived -= ScaleWeightReceivedEventHandler;
                }
                // Unsubscribing happens before disconnecting, while the Terminal is still
                // reachable through a live connection.
                m_Client.DisconnectFromServer();
                m_Client = null;
            }
        }

        /// <summary>
        /// 设备去皮
        /// </summary>
        /// <returns>是否成功</returns>
        public bool TareScale(double rate, bool status = true)
        {
            // Each missing piece of the connection (client, connection, terminal or current scale)
            // gives false rather than an exception, so false alone does not tell a missing
            // connection from a refused tare.
            try
            {
                if (m_Client == null)
                {
                    return false;
                }
                if (m_Client.IsConnected == false)
                {
                    return false;
                }
                if (m_Client.Terminal == null)
                {
                    return false;
                }
                if (m_Client.Terminal.CurrentScale == null)
                {
                    return false;
                }

                Weight currentWeight;

                // Polls GetScaleWeight up to 50 times with 100 ms sleeps, blocking the calling
                // thread for up to about 5 seconds, and stops early once the weight is stable.
                if (status)
                {
                    //更新数据出现锁未定问题，更新次数为50次
                    for (int i = 0; i < 50; i++)
                    {
                        if (m_Client.Terminal.CurrentScale.GetScaleWeight().WeightStable)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }
                }

                // The net weight object read here is the one sent as the tare value.
                currentWeight = m_Client.Terminal.CurrentScale.GetScaleWeight().NetWeight;

                // A positive rate replaces the measured value with the rate rounded to two
                // decimals, for example 5.876 becomes 5.88. A rate of zero or less keeps the
                // measured net weight.
                if (rate > 0)
                {
                    currentWeight.WeightValue = Math.Round(rate, 2);//皮重  5.88
                }

                // When status is false, the stability wait is skipped and the tare is sent
                // straight away. The method then returns whether TareScale reports success.
                if (!status)
                {
                    enumTareResult result = m_Client.Terminal.CurrentScale.TareScale(currentWeight);
                    // Every enumTareResult value falls into the same empty branch. Only
                    // succeeded is returned to the caller as true after the switch.
                    switch (result)
                    {
                        case enumTareResult.succeeded:
                        case enumTareResult.doscNotConnected:
                        case enumTareResult.failed:
                        case enumTareResult.invalidInput:
                        case enumTareResult.timeout:
                        case enumTareResult.invalidTare:
                        case enumTareResult.unknow:
                            break;
                    }
                    return result == enumTareResult.succeeded;
                }


                // Stability is checked once more here after the wait. If the scale is still
                // unstable, the method skips the tare and reaches the final return false.
                if (m_Client.Terminal.CurrentScale.CurrentScaleWeight.WeightStable)
                {
                    double grossWt = m_Client.Terminal.CurrentScale.GetScaleWeight().GrossWeight.WeightValue;
                    // An empty or negative gross reading refuses the tare on this path. The
                    // status-false path above has no such check.
                    if (grossWt <= 0)
                    {
                        return false;
                    }
                    enumTareResult result = m_Client.Terminal.CurrentScale.TareScale(currentWeight);
                    switch (result)
                    {
                        case enumTareResult.succeeded:
                        case enumTareResult.doscNotConnected:
                        case enumTareResult.failed:
                        case enumTareResult.invalidInput:
                        case enumTareResult.timeout:
                        case enumTareResult.invalidTare:
                        case enumTareResult.unknow:
                            break;
                    }

                    return result == enumTareResult.succeeded;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            // Reached only when status is true and the scale is not stable at the check above.
            return false;
        }

        /// <summary>
        /// Follows the same steps and return rules as TareScale, including the guards, the 50 by
        /// 100 ms stability wait, the rate override and the gross check. The difference is that it
        /// reads the CurrentScaleWeight property throughout, in the wait loop and for the net and
        /// gross weights, instead of calling GetScaleWeight.
        /// </summary>
        public bool TareScale2(double rate, bool status = true)
        {
            try
            {
                if (m_Client == null)
                {
                    return false;
                }
                if (m_Client.IsConnected == false)
                {
                    return false;
                }
                if (m_Client.Terminal == null)
                {
                    return false;
                }
                if (m_Client.Terminal.CurrentScale == null)
                {
                    return false;
                }

                Weight currentWeight;

                if (status)
                {
                    //更新数据出现锁未定问题，更新次数为50次
                    for (int i = 0; i < 50; i++)
                    {
                        // This stops early once the property reports stable, and otherwise waits
                        // up to about 5 seconds in total.
                        if (m_Client.Terminal.CurrentScale.CurrentScaleWeight.WeightStable)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }
                }

                // With rate above zero, this measured value is replaced below. For example, a rate
                // of 0.5 sends 0.5 as the tare.
                currentWeight = m_Client.Terminal.CurrentScale.CurrentScaleWeight.NetWeight;

                if (rate > 0)
                {
                    currentWeight.WeightValue = Math.Round(rate, 2);//皮重  5.88
                }

                // With status false, the wait was skipped and the tare is sent without the
                // stability or gross-weight checks.
                if (!status)
                {
                    enumTareResult result = m_Client.Terminal.CurrentScale.TareScale(currentWeight);
                    switch (result)
                    {
                        case enumTareResult.succeeded:
                        case enumTareResult.doscNotConnected:
                        case enumTareResult.failed:
                        case enumTareResult.invalidInput:
                        case enumTareResult.timeout:
                        case enumTareResult.invalidTare:
                        case enumTareResult.unknow:
                            break;
                    }
                    return result == enumTareResult.succeeded;
                }


                // When stability is still missing here, control falls through to the final return
                // false.
                if (m_Client.Terminal.CurrentScale.CurrentScaleWeight.WeightStable)
                {
                    double grossWt = m_Client.Terminal.CurrentScale.CurrentScaleWeight.GrossWeight.WeightValue;
                    if (grossWt <= 0)
                    {
                        return false;
                    }
                    enumTareResult result = m_Client.Terminal.CurrentScale.TareScale(currentWeight);
                    switch (result)
                    {
                        case enumTareResult.succeeded:
                        case enumTareResult.doscNotConnected:
                        case enumTareResult.failed:
                        case enumTareResult.invalidInput:
                        case enumTareResult.timeout:
                        case enumTareResult.invalidTare:
                        case enumTareResult.unknow:
                            break;
                    }

                    return result == enumTareResult.succeeded;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            // Reached only on the status-true path when the scale is not stable.
            return false;
        }

        #region 清皮

        /// <summary>
        /// 设备清皮
        /// </summary>
        public void ClearScale()
        {
            // Returns silently when the client, connection, terminal or current scale is missing.
            // The ClearTare result is not passed back, so callers cannot tell whether the tare was
            // cleared.
            try
            {
                if (m_Client == null) return;
                if (m_Client.IsConnected == false) return;
                if (m_Client.Terminal == null) return;
                if (m_Client.Terminal.CurrentScale == null) return;

                enumTareResult result = m_Client.Terminal.CurrentScale.ClearTare();

                // Every result value lands in the same branch, so success and failure end the same
                // way.
                switch (result)
                {
                    case enumTareResult.succeeded:

                    case enumTareResult.doscNotConnected:
                    case enumTareResult.failed:
                    case enumTareResult.invalidInput:
                    case enumTareResult.timeout:
                    case enumTareResult.invalidTare:
                    case enumTareResult.unknow:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions reach the caller here, but Listen catches them and drops them.
                throw ex;
            }
        }

        #endregion

        #region 清零

        /// <summary>
        /// 设备清零
        /// </summary>
        public void ZeroScale()
        {
            // Uses the same guards and silent return as ClearScale. The ZeroScale result is read
            // but neither returned nor logged.
            try
            {
                if (m_Client == null) return;
                if (m_Client.IsConnected == false) return;
                if (m_Client.Terminal == null) return;
                if (m_Client.Terminal.CurrentScale == null) return;

                enumZeroResult result = m_Client.Terminal.CurrentScale.ZeroScale();

                // Every listed result ends in the same empty branch, so the outcome of zeroing is
                // not visible to callers.
                switch (result)
                {
                    case enumZeroResult.succeeded:
                    case enumZeroResult.doscNotConnected:
                    case enumZeroResult.failed:
                    case enumZeroResult.invalidInput:
                    case enumZeroResult.timeout:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
