using System;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// Win32 calls used by this assembly: the named mutexes of <see cref="MutexMng"/> and the
	/// handle and I/O control calls of <see cref="RalleLixDriver"/>.
	/// </summary>
	internal static class SafeNativeMethods
	{
		internal const int ErrorFileNotFound = 2;
		internal const int ErrorPathNotFound = 3;
		internal const int ErrorDeviceNotConnected = 1167;
		const uint WaitFailed = 0xFFFFFFFF;

		[StructLayout(LayoutKind.Sequential)]
		internal struct SECURITY_ATTRIBUTES
		{
			public int nLength;
			public IntPtr lpSecurityDescriptor;
			public int bInheritHandle;
		}

		/// <summary>
		/// Creates the named mutex, or opens it when it already exists, with full control granted to
		/// every local user so that processes of other accounts share it.
		/// </summary>
		internal static IntPtr CreateFullLocalAccessMutex(int initialOwner, string name)
		{
			MutexSecurity mutexSecurity = new MutexSecurity();
			mutexSecurity.SetAccessRule(new MutexAccessRule(
				new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow));

			SECURITY_ATTRIBUTES mutexAttributes;
			mutexAttributes.nLength = Marshal.SizeOf(typeof(SECURITY_ATTRIBUTES));
			mutexAttributes.bInheritHandle = 0;
			byte[] securityDescriptor = mutexSecurity.GetSecurityDescriptorBinaryForm();
			GCHandle pinnedBuffer = GCHandle.Alloc(securityDescriptor, GCHandleType.Pinned);
			try
			{
				mutexAttributes.lpSecurityDescriptor = Marshal.UnsafeAddrOfPinnedArrayElement(securityDescriptor, 0);
				IntPtr handle = CreateMutex(ref mutexAttributes, initialOwner, name);
				if (handle == IntPtr.Zero)
				{
					Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
				}
				return handle;
			}
			finally
			{
				pinnedBuffer.Free();
			}
		}

		internal static void ReleaseMutexException(IntPtr mutex)
		{
			if (ReleaseMutex(mutex) == 0)
			{
				Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
			}
		}

		internal static void WaitForSingleObjectException(IntPtr handle, uint timeout)
		{
			if (WaitForSingleObject(handle, timeout) == WaitFailed)
			{
				Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
			}
		}

		/// <summary>
		/// Waits until every handle is signaled at once, so all the mutexes are owned together.
		/// </summary>
		internal static void WaitForMultipleObjectsException(IntPtr[] handles, uint timeout)
		{
			if (WaitForMultipleObjects((uint)handles.Length, handles, 1, timeout) == WaitFailed)
			{
				Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
			}
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		internal static extern IntPtr CreateMutex([In] ref SECURITY_ATTRIBUTES mutexAttributes, int initialOwner, string name);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern int ReleaseMutex(IntPtr mutex);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern uint WaitForSingleObject(IntPtr handle, uint milliseconds);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern uint WaitForMultipleObjects(uint count, IntPtr[] handles, int waitAll, uint milliseconds);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		internal static extern IntPtr CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes,
			uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern int CloseHandle(IntPtr handle);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern int DeviceIoControl(IntPtr device, uint ioControlCode, byte[] inBuffer, int inBufferSize,
			byte[] outBuffer, int outBufferSize, out int bytesReturned, IntPtr overlapped);
	}
}
