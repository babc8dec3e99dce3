/*
 * Keeps one serial port and its related flags and lists in static members shared by the whole
 * process. InitOpenService sends bytes and opens the port through InitCOM on first use.
 * ReleaseResourse closes the port, so the next send opens it again. GetMaxNum caches a value read
 * from an XML file named after UserLoginModel.GEO_ID, and InsertToDb stores a record through the
 * database layer.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace PosCommons.Model.SerialModel
{
    public class SerialModel
    {
        public static bool IsOpen { get; set; }

        /// <summary>
        /// Set only after a successful open, and set back to null on release.
        /// </summary>
        public static SerialPort ComDevice;

        public static bool isRunning { get; set; }

        public static string orderNum { get; set; }

        public static bool isMaking = false;

        public static List<Model.Temp.DisChargeHeaderModel> instructionList = null;

        public static List<Model.Temp.DisChargeHeaderModel> waitList = null;

        public static List<Model.Temp.DisChargeHeaderModel> taskList = null;

        public static Dictionary<string, string> materialDic = new Dictionary<string, string>();

        /// <summary>
        /// Emptied after every successful write.
        /// </summary>
        public static List<byte> meterialbyte = new List<byte>();

        public static string PortName;

        /// <summary>
        /// When this is null or 0, the next GetMaxNum call reads the file again.
        /// </summary>
        public static int? maxNum;

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();



        /// <summary>
        /// 释放资源
        /// </summary>
        public static void ReleaseResourse()
        {
            // When IsOpen is false, nothing is closed or reset.
            if (IsOpen)
            {
                ComDevice.Close();
                ComDevice = null;
                IsOpen = false;
                isRunning = false;
            }
        }


        /// <summary>
        /// 开始制作
        /// </summary>
        /// <param name="SendMessage"></param>
        public static void InitOpenService(byte[] SendMessage)
        {
            try
            {
                // After InitCOM, the method calls itself once. ComDevice is set only when the open
                // succeeds, so that second call takes the write branch. If the open fails, the
                // message is dropped and only the error is logged.
                if (ComDevice == null)
                {
                    InitCOM();
                    if (ComDevice != null)
                        InitOpenService(SendMessage);
                }
                else
                {
                    // When the IsOpen flag is false, the message is dropped without a log entry.
                    if (IsOpen)
                    {
                        SerialModel.ComDevice.Write(SendMessage, 0, SendMessage.Length);
                        meterialbyte.Clear();
                        SerialModel.isRunning = true;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("InitOpenService" + e.Message);
            }
        }


        /// <summary>
        /// 连接串口
        /// </summary>
        public static void InitCOM()
        {
            // Read from pos.ini only while PortName is empty.
            if (string.IsNullOrEmpty(PortName))
            {
                PortName = PosCommons.OperateIniFile.OperateIniFile.ReadIniData("Config", "PortName", "", @".\pos.ini");
            }
            // This local hides the static field. The static field is assigned only after Open
            // succeeds, so a failed attempt leaves shared state unchanged.
            SerialPort ComDevice = new SerialPort();
            ComDevice.BaudRate = 9600;
            ComDevice.StopBits = StopBits.One;
            // A threshold of 1 raises DataReceived for every byte that arrives. 1 is also the
            // default, and Mono does not implement this setter, so there the default stays.
            try { ComDevice.ReceivedBytesThreshold = 1; } catch (NotImplementedException) { }
            try
            {
                ComDevice.PortName = PortName;
                if (!ComDevice.IsOpen)
                {
                    ComDevice.Open();
                }
                logger.Debug("窜口已经打开");
                IsOpen = true;

                SerialModel.ComDevice = ComDevice;
            }
            catch (Exception e)
            {
                logger.Error("串口打开失败" + e.Message);
            }
        }

        /// <summary>
        /// 最大投料量
        /// </summary>
        public static void GetMaxNum()
        {
            if (maxNum == 0 || maxNum == null)
            {
                string file = AppDomain.CurrentDomain.BaseDirectory + @"XML\" + Model.UserModel.UserLoginModel.GEO_ID + ".xml";
                if (System.IO.File.Exists(file))
                {
                    System.Xml.XmlTextReader doc = new System.Xml.XmlTextReader(file);
                    doc.XmlResolver = null;
                    doc.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                    while (doc.Read())
                    {
                        if (doc.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            if (doc.Name == "Stuff")
                            {
                                // Only the first Stuff element counts. A missing MaxNum attribute
                                // gives null, which Convert.ToInt32 turns into 0, so the file is
                                // read again on the next call. Non-numeric text throws out of the
                                // method. For example, MaxNum="500" caches 500.
                                maxNum = Convert.ToInt32(doc.GetAttribute("MaxNum"));
                                logger.Debug("最大投放量" + maxNum);
                                break;
                            }
                        }
                    }
                }
                else
                    logger.Debug("不存在配方配置文件");
            }
        }

        /// <summary>
        /// 存储
        /// </summary>
        /// <param name="headerModel"></param>
        public static void InsertToDb(Model.Temp.DisChargeHeaderModel headerModel)
        {
            Database.BLL.DbBLL db = new Database.BLL.DbBLL();
            ReturnBaseModel resultModel = db.InsertDischarge(headerModel);
            // Any flag value other than "S" is logged as a failure.
            if (resultModel.flag.Equals("S"))
                logger.Debug("夫妻肺片" + headerModel.DISCHARGE_ID + "信息存入成功");
            else
                logger.Debug("夫妻肺片" + headerModel.DISCHARGE_ID + "信息存入失败");
        }
    }
}
