using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos
{
	/// <summary>Native functions and constants used by this library (COM activation, RAPI file handles).</summary>
	internal static class SafeNativeMethods
	{
		/// <summary>The handle a failed file open (CeCreateFile) returns.</summary>
		internal static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

		/// <summary>Where a COM class object may run.</summary>
		[Flags]
		internal enum CLSCTX
		{
			CLSCTX_INPROC_SERVER = 0x1,
			CLSCTX_INPROC_HANDLER = 0x2,
			CLSCTX_LOCAL_SERVER = 0x4,
			CLSCTX_REMOTE_SERVER = 0x10,
			CLSCTX_ALL = CLSCTX_INPROC_SERVER | CLSCTX_INPROC_HANDLER | CLSCTX_LOCAL_SERVER | CLSCTX_REMOTE_SERVER
		}

		/// <summary>The class object (factory) of a COM class, asked for the interface riid.</summary>
		[DllImport("ole32.dll", ExactSpelling = true, PreserveSig = false)]
		[return: MarshalAs(UnmanagedType.Interface)]
		internal static extern object CoGetClassObject(ref Guid rclsid, CLSCTX dwClsContext, IntPtr pServerInfo, ref Guid riid);
	}
}
