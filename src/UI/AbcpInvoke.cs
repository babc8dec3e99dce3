using System;
using System.Collections.Generic;
using System.Threading;
using PosCommons.Model;

namespace PosCommons.UI
{
    /// <summary>
    /// Calls the payment platform's service library through Model/AbcpNative. Each call gets its
    /// own seed id; the native callbacks, which carry the seed id first, are handed on to the
    /// caller's callbacks (code, subCode, subMsg, result). They stay referenced until the call's
    /// finish callback has run, because native code may call them after the call returns.
    /// </summary>
    public class AbcpInvoke
    {
        private static readonly object locker = new object();

        private static AbcpNative abcpNative;

        private static int seedId;

        // seed id -> the two native callbacks of a call that has not finished yet
        private static readonly Dictionary<int, AbcpNative.CallbackAbcpResponse[]> calls = new Dictionary<int, AbcpNative.CallbackAbcpResponse[]>();

        public static void AbcpStartService(string appId, string serviceCode, string bizContent, Action<int, string, string, string> process, Action<int, string, string, string> finish)
        {
            int seed = Interlocked.Increment(ref seedId);
            AbcpNative.CallbackAbcpResponse onProcess = (id, code, subCode, subMsg, result) => process?.Invoke(code, subCode, subMsg, result);
            AbcpNative.CallbackAbcpResponse onFinish = (id, code, subCode, subMsg, result) =>
            {
                lock (calls) calls.Remove(id);
                finish?.Invoke(code, subCode, subMsg, result);
            };
            lock (calls) calls[seed] = new[] { onProcess, onFinish };
            Native.BPStartService(seed, appId, serviceCode, bizContent, onProcess, onFinish);
        }

        // The library is loaded once, on the first call, and kept for the life of the process.
        private static AbcpNative Native
        {
            get
            {
                lock (locker)
                {
                    if (abcpNative == null)
                        abcpNative = new AbcpNative();
                    return abcpNative;
                }
            }
        }
    }
}
