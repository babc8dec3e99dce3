/*
 * Drives the JY scale over a serial port. InitSerialPort has to run first, because it creates sp
 * and sets it up. Open then opens the port and starts a background thread that polls BytesToRead.
 * Close stops that thread and closes the port. ZeroScale and TareScale write one-letter commands
 * on the same port.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace PosCommons.UI
{
    /// <summary>
    /// 金辉科技(JY)秤：串口连续发出定宽的行(0-1 位状态 ST 稳定，3-9 位净重，11-17 位皮重)，
    /// 收到数据时调用 SerialDataReceivedEventHandler，由它从 sp 读行。
    /// 串口名取 pos.ini 的 [Config] PortName，9600 8N1。
    /// </summary>
    public class JYScaleHelper
    {
        public SerialPort sp;

        /// <summary>
        /// 串口上有数据可读时调用(在读串口的后台线程上)
        /// </summary>
        public SerialDataReceivedEventHandler SerialDataReceivedEventHandler;

        private Thread reader;
        private volatile bool running;

        public void InitSerialPort()
        {
            sp = new SerialPort();
            // An empty or missing key makes the PortName setter throw.
            sp.PortName = OperateIniFile.OperateIniFile.ReadIniData("Config", "PortName", "", ".\\pos.ini");
            sp.BaudRate = 9600;
            sp.DataBits = 8;
            sp.StopBits = StopBits.One;
            sp.Parity = Parity.None;
            // WriteLine ends each command with "\n", and ReadLine in the handler splits incoming
            // lines on the same character.
            sp.NewLine = "\n";
            sp.ReadTimeout = 1000;
        }

        /// <summary>
        /// 打开串口并开始等数据。SerialPort.DataReceived 不是在每个运行时上都会触发，
        /// 所以由一个后台线程查 BytesToRead。
        /// </summary>
        public void Open()
        {
            if (!sp.IsOpen)
                sp.Open();
            running = true;
            reader = new Thread(() =>
            {
                while (running)
                {
                    try
                    {
                        // The handler runs on the reader thread, so a handler that updates
                        // controls must marshal the update to the UI thread. If the handler leaves
                        // the bytes unread, it is called again at once, with no sleep in between.
                        if (sp.IsOpen && sp.BytesToRead > 0 && SerialDataReceivedEventHandler != null)
                            SerialDataReceivedEventHandler(sp, null);
                        else
                            Thread.Sleep(20);
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(20);
                    }
                }
            });
            reader.IsBackground = true;
            reader.Start();
        }

        public void Close()
        {
            running = false;
            // The join is skipped when Close is called from the reader thread, which cannot wait
            // on itself. After 2 s, Close goes on and closes the port even if the thread is still
            // running.
            if (reader != null && reader != Thread.CurrentThread)
                reader.Join(2000);
            if (sp != null && sp.IsOpen)
                sp.Close();
        }

        /// <summary>
        /// 发清零命令 "Z"；失败时 error 为原因
        /// </summary>
        public void ZeroScale(ref string error)
        {
            send("Z", ref error);
        }

        /// <summary>
        /// 发去皮命令 "T"；失败时 error 为原因
        /// </summary>
        public void TareScale(ref string error)
        {
            send("T", ref error);
        }

        /// <summary>
        /// On success error becomes "". If InitSerialPort has not run, or the port is closed, it
        /// gets the exception message instead.
        /// </summary>
        private void send(string command, ref string error)
        {
            try
            {
                sp.WriteLine(command);
                error = "";
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }
    }
}
