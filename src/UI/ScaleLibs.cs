using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PosCommons.UI
{
    /// <summary>
    /// 许继渔跃(ARVAS)秤的通讯库 MtArivaComm.dll：重量、皮重以千分之一公斤的整数返回，
    /// 成功返回 1，失败返回 0(详细原因由 MtProtocol_GetScaleStatusCode 取得)
    /// </summary>
    public static class DllDeclare
    {
        private const string Lib = "MtArivaComm.dll";

        /// <summary>打开串口：端口号、波特率、数据位、停止位、校验</summary>
        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern int MtArivaComm_Init(int nPort, int nBaudRate, int nDataBits, int nStopBits, int nParity);

        /// <summary>让秤连续输出重量、皮重</summary>
        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern void MtProtocol_StartContinueOutputScaleWgtTareInfo();

        /// <summary>取状态码(20 不稳定，31 欠载，32 过载)、净重、皮重、单价、总价</summary>
        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern int MtProtocol_GetWgtPriceInfoData(ref int nStatusCode, ref int nWgtVal, ref int nTareVal, ref int nUnitPriceVal, ref int nTotalPriceVal);

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern int MtProtocol_DoScaleZero();

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern int MtProtocol_GetScaleStatusCode(ref int nStatusCode);

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern int MtProtocol_DoScalePushbuttonTare();
    }

    /// <summary>
    /// 巧华(QH)秤的库 ScaleLib.dll；是/否以 1/0 返回，重量、皮重以字符串返回
    /// </summary>
    public static class CallLib
    {
        private const string Lib = "ScaleLib.dll";

        /// <summary>按名字载入动态库，返回句柄，失败为 IntPtr.Zero</summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true)]
        public static extern IntPtr Load_library(string lpFileName);

        /// <summary>打开串口(串口号、波特率)，成功返回 1，失败返回 0</summary>
        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenPort(int nIndex, int nBaud);

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern int IsStable();

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern int IsTare();

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern int IsZero();

        /// <summary>净重字符串(库内的内存，调用方不释放)</summary>
        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetStringWeight();

        /// <summary>皮重字符串(库内的内存，调用方不释放)</summary>
        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetTareValue();

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern void Zero();

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern void Tare();

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall)]
        public static extern void CloseScale();
    }

    /// <summary>
    /// PBX / CX 地磅的串口库 is1scale.dll：重量经 __SetCallBackFunc 登记的 IS1INFO 回调送来，
    /// 第一个参数是设备口令
    /// </summary>
    public static class DllClass
    {
        private const string Lib = "is1scale.dll";

        /// <summary>
        /// 重量回调：状态(S 稳定，U 不稳定，F 溢出或未归零)、符号、重量、单位、标志
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public delegate void IS1Info(string status, string sign, string weight, string unit, int flag);

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern void __SetCallBackFunc(string name, IS1Info callback);

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern bool __Open(string portName, int baudRate);

        /// <summary>把皮重字符串写进 tare</summary>
        [DllImport(Lib, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern bool __ReadTare(string password, StringBuilder tare);

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern bool __Zero(string password);

        [DllImport(Lib, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern bool __Tare(string password);
    }
}
