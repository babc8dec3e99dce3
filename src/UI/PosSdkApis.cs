/*
 * Declares the entry points of the native masf_pos_sdk.dll library and an enum of status codes.
 * Functions that produce text either return a native pointer or fill a caller-supplied unmanaged
 * buffer whose byte size is passed alongside it.
 */
using System;
using System.Runtime.InteropServices;

namespace PosCommons.UI
{
    public static class PosSdkApis
    {
        public enum MASF_STATUS
        {
            MASF_SUCCESS = 0,
            MASF_JSON_FORMAT_ERROR = 1,
            MASF_OUT_OF_MEMORY = 2,
            MASF_TEMPLATE_NOT_EXIST = 3,
            MASF_DRIVER_PRINT_ERROR = 4,
            MASF_RESPONSE_CREATED = 201,
            MASF_RESPONSE_UNAUTHORIZED = 401,
            MASF_RESPONSE_FORBIDDEN = 402,
            MASF_RESPONSE_NOT_FOUND = 404,
            MASF_SERVICE_PROC_ERROR = 500,
            MASF_ERROR = 999
        }


        /// <summary>
        /// The caller reads the returned pointer with a Marshal.PtrToString method.
        /// </summary>
        [DllImport("masf_pos_sdk.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern IntPtr get_pos_sdk_version();

		/// <summary>
		/// With no CharSet or CallingConvention given, the strings are marshalled as ANSI under the
		/// default Winapi convention.
		/// </summary>
		[DllImport("masf_pos_sdk.dll")]
        public static extern int set_app_infos(String app_id, String app_secret, String grad_type );

        [DllImport("masf_pos_sdk.dll", CallingConvention = CallingConvention.StdCall)]
		public static extern int get_token(IntPtr outMemory, int outMemroySize);

        /// <summary>
        /// The JSON goes in as raw bytes with an explicit length, so the caller picks its text
        /// encoding.
        /// </summary>
        [DllImport("masf_pos_sdk.dll")] public static extern int get_command(
            String template_id,
            Byte [] data_json,
            int data_json_size,
            String code,
			IntPtr outMemory,
			int outMemorySize);

		/// <summary>
		/// Maps an error number to a native message pointer.
		/// </summary>
		[DllImport("masf_pos_sdk.dll")]
        public static extern IntPtr get_error_msg(int errorNo);

		[DllImport("masf_pos_sdk.dll")]
		public static extern int set_token(String token);

		[DllImport("masf_pos_sdk.dll")]
		public static extern int get_template_type(IntPtr outMemory, int outMemorySize);

		[DllImport("masf_pos_sdk.dll")]
		public static extern int get_template_by_condition( String types, String codes,	IntPtr outMemory, int outMemorySize);

		[DllImport("masf_pos_sdk.dll")]
		public static extern int print_to_driver( String deviceName,String command_data );
   }
}
