/*
 * Loads a native library when constructed and forwards five calls to functions that it exports.
 * Every outcome reaches the caller through callbacks, not return values. The constructor first
 * preloads each file in a folder chosen by process bitness, then loads the main library and keeps
 * its handle in mDylibAPI. Each public method checks that handle, looks up its export by name,
 * wraps the address in a Cdecl delegate and invokes it. If the library or export is missing, or
 * the call throws a SystemException, the four BP methods call finish with code 3 and sub-code
 * "E69001", while ZimIdInitTest passes "{}" to its single callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace PosCommons.Model
{
    public class AbcpNative
    {
        /// <summary>
        /// Returns the module handle, or IntPtr.Zero on failure; the path is passed as an ANSI
        /// string.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")] 
        static extern IntPtr LoadLibrary(
            [MarshalAs(UnmanagedType.LPStr)] string lpLibFileName
            ); 
 
        /// <summary>
        /// Looks up an export by its ANSI name; IntPtr.Zero means the module has no such export,
        /// which every wrapper below checks before building a delegate.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")] 
        static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName); 
 
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")] 
        static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Handle of the main library, set once by the constructor; IntPtr.Zero means loading
        /// failed and makes every wrapper report failure without touching native code.
        /// </summary>
        IntPtr mDylibAPI;
        /// <summary>
        /// Has no extension, so LoadLibrary looks for the name with ".dll" appended; the same text
        /// appears in the failure messages.
        /// </summary>
        string mDylibFile = "C:/opt/ant-abcp/bpaas_api";
        public AbcpNative()
        {
            string sysLibsPath = "";
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so the folder matches
            // the process bitness; any other size leaves the path empty, Directory.Exists returns
            // false and preloading is skipped.
            if (IntPtr.Size == 4)
            {
                sysLibsPath = "C:/opt/sysOSLibs/x86/";
            }
            else if (IntPtr.Size == 8)
            {
                sysLibsPath = "C:/opt/sysOSLibs/x64/";
            }
            if (Directory.Exists(sysLibsPath))
            {
                string pathDefault = Directory.GetCurrentDirectory();
                // Makes the folder the working directory while loading, so a file in it that
                // depends on another file there can be found through the current-directory step of
                // the Windows DLL search order.
                Directory.SetCurrentDirectory(sysLibsPath);
                IEnumerable<string> files = Directory.EnumerateFiles(sysLibsPath);
                foreach (var f in files)
                {
                    // A failure is only logged and the loop goes on; the handles are not kept, and
                    // the libraries simply stay loaded in the process.
                    IntPtr tmpLoadLibrary = LoadLibrary(f);
                    if (tmpLoadLibrary == IntPtr.Zero)
                    {
                        System.Console.WriteLine("### LoadLibrary failed! [{0}]",f);
                    }
                }
                // Puts back the directory saved above, so the rest of the program sees its
                // original working directory.
                Directory.SetCurrentDirectory(pathDefault);
            }
            // Runs whether or not preloading happened; a failure stores IntPtr.Zero instead of
            // throwing and is only reported when one of the methods below is called.
            mDylibAPI = LoadLibrary(mDylibFile);
        }
        /// <summary>
        /// Must match the export's signature and Cdecl convention; string arguments are marshalled
        /// as ANSI char pointers.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_abcp_init(Int32 seendId, [MarshalAs(UnmanagedType.LPStr)] string appId, [MarshalAs(UnmanagedType.LPStr)] string appVersion, [MarshalAs(UnmanagedType.LPStr)] string json, CallbackAbcpResponse process, CallbackAbcpResponse finish);
        /// <summary>
        /// Shape of the callbacks that native code invokes with a seed id, numeric code, sub-code,
        /// message and result text; the wrappers also invoke it themselves for local failures, with
        /// code 3, "E69001", a message and an empty result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackAbcpResponse(Int32 seedId, Int32 code, [MarshalAs(UnmanagedType.LPStr)] string subCode, [MarshalAs(UnmanagedType.LPStr)] string subMsg, [MarshalAs(UnmanagedType.LPStr)] string result);
        /// <summary>
        /// Initialises the native side by calling abcp_init with the ids, version and JSON; results
        /// come back through process and finish, not through the call itself.
        /// </summary>
        public void BPCallInit(Int32 seendId, string appId, string appVersion, string json, CallbackAbcpResponse process, CallbackAbcpResponse finish)
        {
            if (mDylibAPI == IntPtr.Zero)
            {
                var msg = "[api] load failed! libFile=" + mDylibFile;
                // finish is invoked synchronously on the caller's thread here, so the caller
                // handles a local failure through the same callback as a native one.
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            // The export is resolved on every call rather than cached.
            IntPtr pAddressOfXXX = GetProcAddress(mDylibAPI, "abcp_init");
            if (pAddressOfXXX == IntPtr.Zero)
            {
                var msg = "[api] abcp_init NOT exist! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            try
            {
                type_abcp_init func = (type_abcp_init)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfXXX, typeof(type_abcp_init));
                // The caller's delegate instances are handed straight to native code; when they
                // fire is up to the native function.
                func(seendId, appId, appVersion, json, process, finish);
            }
            catch (SystemException exp)
            {
                // Only SystemException and its subclasses are caught; the full exception text goes
                // to the console and into the finish message.
                var msg = "[api] abcp_init run exception!" + exp.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                finish(seendId, 3, "E69001", msg, "");
            }
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_abcp_get_meta_info(Int32 seendId, [MarshalAs(UnmanagedType.LPStr)] string appId, [MarshalAs(UnmanagedType.LPStr)] string json, CallbackAbcpResponse process, CallbackAbcpResponse finish);
        /// <summary>
        /// Same load check, lookup, invocation and failure reporting as BPCallInit, bound to
        /// abcp_get_meta_info, which takes no version argument.
        /// </summary>
        public void BPGetMetaInfo(Int32 seendId, string appId, string json, CallbackAbcpResponse process, CallbackAbcpResponse finish)
        {
            
            if (mDylibAPI == IntPtr.Zero)
            {
                var msg = "[api] load failed! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            IntPtr pAddressOfXXX = GetProcAddress(mDylibAPI, "abcp_get_meta_info");
            if (pAddressOfXXX == IntPtr.Zero)
            {
                var msg = "[api] abcp_get_meta_info NOT exist! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            try
            {
                type_abcp_get_meta_info func = (type_abcp_get_meta_info)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfXXX, typeof(type_abcp_get_meta_info));
                func(seendId, appId, json, process, finish);
            }
            catch (SystemException exp)
            {
                var msg = "[api] abcp_get_meta_info run exception!" + exp.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                finish(seendId, 3, "E69001", msg, "");
            }
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_abcp_start_service(Int32 seendId, [MarshalAs(UnmanagedType.LPStr)] string appId, [MarshalAs(UnmanagedType.LPStr)] string serviceCode, [MarshalAs(UnmanagedType.LPStr)] string json, CallbackAbcpResponse process, CallbackAbcpResponse finish);
        /// <summary>
        /// Same pattern bound to abcp_start_service, with a serviceCode argument between appId and
        /// the JSON.
        /// </summary>
        public void BPStartService(Int32 seendId, string appId, string serviceCode, string json, CallbackAbcpResponse process, CallbackAbcpResponse finish)
        {
            if (mDylibAPI == IntPtr.Zero)
            {
                var msg = "[api] load failed! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            IntPtr pAddressOfXXX = GetProcAddress(mDylibAPI, "abcp_start_service");
            if (pAddressOfXXX == IntPtr.Zero)
            {
                var msg = "[api] abcp_start_service NOT exist! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            try
            {
                type_abcp_start_service func = (type_abcp_start_service)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfXXX, typeof(type_abcp_start_service));
                func(seendId, appId, serviceCode, json, process, finish);
            }
            catch (SystemException exp)
            {
                var msg = "[api] abcp_start_service run exception!" + exp.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                finish(seendId, 3, "E69001", msg, "");
            }
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_abcp_stop_service(Int32 seendId, [MarshalAs(UnmanagedType.LPStr)] string appId, [MarshalAs(UnmanagedType.LPStr)] string serviceCode, [MarshalAs(UnmanagedType.LPStr)] string json, CallbackAbcpResponse process, CallbackAbcpResponse finish);
        /// <summary>
        /// Same pattern and argument list as BPStartService, bound to abcp_stop_service.
        /// </summary>
        public void BPStopService(Int32 seendId, string appId, string serviceCode, string json, CallbackAbcpResponse process, CallbackAbcpResponse finish)
        {
            if (mDylibAPI == IntPtr.Zero)
            {
                var msg = "[api] load failed! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            IntPtr pAddressOfXXX = GetProcAddress(mDylibAPI, "abcp_stop_service");
            if (pAddressOfXXX == IntPtr.Zero)
            {
                var msg = "[api] abcp_stop_service NOT exist! libFile=" + mDylibFile;
                finish(seendId, 3, "E69001", msg, "");
                return;
            }
            try
            {
                type_abcp_stop_service func = (type_abcp_stop_service)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfXXX, typeof(type_abcp_stop_service));
                func(seendId, appId, serviceCode, json, process, finish);
            }
            catch (SystemException exp)
            {
                var msg = "[api] abcp_stop_service run exception!" + exp.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                finish(seendId, 3, "E69001", msg, "");
            }
        }

        /// <summary>
        /// Single-string callback used by ZimIdInitTest, carrying a seed id and a result text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackAbcpString(Int32 seedId, [MarshalAs(UnmanagedType.LPStr)] string result);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void type_abcp_zimid_init_for_test(Int32 seendId, [MarshalAs(UnmanagedType.LPStr)] string zimmetainfo, [MarshalAs(UnmanagedType.LPStr)] string smileType, [MarshalAs(UnmanagedType.LPStr)] string smileFlag, CallbackAbcpString callback);
        /// <summary>
        /// Calls abcp_zimid_init_for_test; unlike the BP methods, every local failure yields the
        /// result "{}" with no error code, so a caller cannot tell a failure from an empty JSON
        /// result.
        /// </summary>
        public void ZimIdInitTest(Int32 seendId, string zimmetainfo, string smileType, string smileFlag, CallbackAbcpString callback)
        {
            if (mDylibAPI == IntPtr.Zero)
            {
                callback(seendId, "{}");
                return;
            }
            IntPtr pAddressOfXXX = GetProcAddress(mDylibAPI, "abcp_zimid_init_for_test");
            if (pAddressOfXXX == IntPtr.Zero)
            {
                callback(seendId, "{}");
                return;
            }
            try
            {
                type_abcp_zimid_init_for_test func = (type_abcp_zimid_init_for_test)Marshal.GetDelegateForFunctionPointer(
                    pAddressOfXXX, typeof(type_abcp_zimid_init_for_test));
                func(seendId, zimmetainfo, smileType, smileFlag, callback);
            }
            catch (SystemException exp)
            {
                // The exception text is only written to the console; the callback still receives
                // just "{}".
                var msg = "[api] abcp_zimid_init_for_test run exception!" + exp.ToString();
                Console.Out.WriteLine("[{0}:{1}] ", "func", msg);
                callback(seendId, "{}");
            }
        }
    }
}
