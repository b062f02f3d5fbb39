namespace Ralsanex.Otdr.PowerMeter
{
	using System;
	using System.IO;

	using System.Runtime.InteropServices;

	using System.Security;
	using System.Security.AccessControl;
	using System.Security.Principal;

	/// <summary>
	/// Skips the runtime's security stack walk on each P/Invoke call into kernel32; every caller of
	/// this class must be allowed unmanaged code.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static class SafeNativeMethods
	{
		#region Constants

		/// <summary>
		/// This constant represent the invalid handle value.
		/// </summary>
		internal const int INVALID_HANDLE = -1;

		/// <summary>
		/// This constant represent a device type FILE_DEVICE_UNKNOWN.
		/// </summary>
		internal const int FILE_DEVICE_UNKNOWN = 0x00000022;

		/// <summary>
		/// This constant represent a file access type FILE_ANY_ACCESS.
		/// </summary>
		internal const int FILE_ANY_ACCESS = 0x00000000;

		/// <summary>
		/// This constant represent the method buffered IO.
		/// </summary>
		internal const int METHOD_BUFFERED = 0x00000000; // Buffered IO

		/// <summary>
		/// This constant represent the method neither IO.
		/// </summary>
		internal const int METHOD_NEITHER = 0x00000003;  // Get the pointer to the buffer

		#region IOCTL

		/// <summary>
		/// This constant is the 
		/// IOCTL_ADAPT_SEND_EP0_CONTROL_TRANSFER structure IOCTL value.
		/// </summary>
		internal const int IOCTL_ADAPT_SEND_EP0_CONTROL_TRANSFER = 0x220020;

		/// <summary>
		/// This constant is the 
		/// IOCTL_ADAPT_SEND_NON_EP0_DIRECT structure IOCTL value.
		/// </summary>
		internal const int IOCTL_ADAPT_SEND_NON_EP0_DIRECT = 0x22004b;

		/// <summary>
		/// This constant is the 
		/// IOCTL_ADAPT_SET_DEVICE_POWER_STATE structure IOCTL value.
		/// </summary>
		internal const int IOCTL_ADAPT_SET_DEVICE_POWER_STATE = 0x22001C;

		#endregion IOCTL

		#region SafeHandle

		/// <summary>
		/// This constant is the FileShare.Read enumeration value.
		/// </summary>
		internal const int FILE_SHARE_READ = (int)FileShare.Read;

		/// <summary>
		/// This constant is the FileShare.Write enumeration value.
		/// </summary>
		internal const int FILE_SHARE_WRITE = (int)FileShare.Write;

		/// <summary>
		/// This constant is the FileMode.Open enumeration value.
		/// </summary>
		internal const int OPEN_EXISTING = (int)FileMode.Open;

		/// <summary>
		/// This constant is the generic read access right.
		/// </summary>
		internal const int GENERIC_READ = unchecked((int)0x80000000);

		/// <summary>
		/// This constant is the generic write access right.
		/// </summary>
		internal const int GENERIC_WRITE = 0x40000000;

		#endregion SafeHandle

		#region URB Direction

		/// <summary>
		/// URB direction host to device.
		/// </summary>
		internal const byte DIR_TO_DEVICE = 0x00;

		#endregion URB Direction

		#region URB_FUNCTION

		/// <summary>
		/// This constant is the byte representation of
		/// URB_FUNCTION_SELECT_CONFIGURATION value.
		/// </summary>
		internal const byte TGT_DEVICE = 0x00;

		#endregion URB_FUNCTION

		#region URB_FUNCTIONS

		/// <summary>
		/// This constants is the byte representation of 
		/// URB_FUNCTIONS_STANDARD value.
		/// </summary>
		internal const byte REQ_STANDARD = 0x00;

		/// <summary>
		/// This constant if the byte representation of
		/// URB_FUNCTIONS_VENDOR value.
		/// </summary>
		internal const byte REQ_VENDOR = 0x40;

		#endregion URB_FUNCTIONS

		#region USB Direction & type

		/// <summary>
		/// This constant is the byte representation of
		/// the control direction device to host value.
		/// </summary>
		internal const byte DEVICE_TO_HOST = 0x80;

		/// <summary>
		/// This constant is the byte representation of
		/// the control direction host to device value.
		/// </summary>
		internal const byte HOST_TO_DEVICE = 0x00;

		#endregion USB Direction & type

		#endregion Constants

		#region USB standard requests

		/// <summary>The standard USB requests sent on endpoint 0.</summary>
		internal enum StdRequests : byte
		{
			GetDescriptor = 6
		}

		/// <summary>The USB descriptor types a GetDescriptor request names.</summary>
		internal enum DscTypes : byte
		{
			Device = 1,
			String = 3
		}

		#endregion USB standard requests

		#region Grouped names

		/// <summary>
		/// The same constants under the grouped names that JtagStream reads.
		/// </summary>
		internal static class GENERIC
		{
			internal const int READ = GENERIC_READ;
			internal const int WRITE = GENERIC_WRITE;
		}

		internal static class FILE_SHARE
		{
			internal const int READ = FILE_SHARE_READ;
			internal const int WRITE = FILE_SHARE_WRITE;
		}

		internal static class OPEN_NEW_OR_EXISTING
		{
			internal const int OPEN_EXISTING = SafeNativeMethods.OPEN_EXISTING;
		}

		internal static class IOCTL_EZUSB
		{
			internal const int VENDOR_OR_CLASS_REQUEST = IOCTL_ADAPT_SEND_EP0_CONTROL_TRANSFER;
			internal const int BULK_OR_INTERRUPT_WRITE = IOCTL_ADAPT_SEND_NON_EP0_DIRECT;
			internal const int WAKE_SUS_DEVICE = IOCTL_ADAPT_SET_DEVICE_POWER_STATE;
		}

		#endregion Grouped names

		#region Kernel methods

		/// <summary>
		/// The following method is a representation of the
		/// of a kernel32 method CloseHandle.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern int CloseHandle(IntPtr handle);

		/// <summary>
		/// The following method is a representation of the kernel32
		/// method CreateFile.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern IntPtr CreateFile(
			string fileName, int desiredAccess, int shareMode,
			IntPtr securityAttributes, int creationDisposition,
			int flagsAndAttributes, IntPtr templateFile);

		/// <summary>
		/// The following method is a representation of the kernel32
		/// method DeviceIoControl with a SINGLE_TRANSFER input buffer
		/// and a SINGL_TRANSFER output buffer.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern int DeviceIoControl(
			IntPtr handleDevice, int ioControlCode, [In] ref SINGLE_TRANSFER inBuffer,
			int inBufferSize, out SINGLE_TRANSFER outBuffer,
			int outBufferSize, out int nbBytesReturned, IntPtr overlapped);

		/// <summary>
		/// The following method is a representation of the kernel32 method
		/// DeviceIoControl with an input integer buffer and an output integer
		/// buffer.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern int DeviceIoControl(
				IntPtr handleDevice, int ioControlCode, ref int inBuffer,
				int inBufferSize, out int outBuffer, int outBufferSize,
				out int nbBytesReturned, IntPtr overlapped);

		/// <summary>
		/// The following method is a representation of the kernel32 method
		/// DeviceIoController  with a SINGLE_TRANSFER input buffer and a 
		/// byte array output buffer.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern int DeviceIoControl(
			IntPtr handleDevice, int ioControlCode, [In] ref SINGLE_TRANSFER inBuffer,
			int inBufferSize, byte[] data,
			int dataSize, out int nbBytesReturned, IntPtr overlapped);

		/// <summary>
		/// The following method is a representation of the kernel32
		/// method DeviceIoControl with a SINGLE_TRANSFER_PM input buffer
		/// and a SINGL_TRANSFER_PM output buffer.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern int DeviceIoControl(
			IntPtr handleDevice, int ioControlCode, [In] ref SINGLE_TRANSFER_PM inBuffer,
			int inBufferSize, out SINGLE_TRANSFER_PM outBuffer,
			int outBufferSize, out int nbBytesReturned, IntPtr overlapped);

		/// <summary>
		/// The following method is a representation of the kernel32
		/// method DeviceIoControl with a SINGLE_TRANSFER_DD input buffer
		/// and a SINGL_TRANSFER_DD output buffer.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern int DeviceIoControl(
			IntPtr handleDevice, int ioControlCode, [In] ref SINGLE_TRANSFER_DD inBuffer,
			int inBufferSize, out SINGLE_TRANSFER_DD outBuffer,
			int outBufferSize, out int nbBytesReturned, IntPtr overlapped);

		/// <summary>
		/// The following method is a representation of the kernel32
		/// method DeviceIoControl with a SINGLE_TRANSFER_SD input buffer
		/// and a SINGL_TRANSFER_SD output buffer.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern int DeviceIoControl(
			IntPtr handleDevice, int ioControlCode, [In] ref SINGLE_TRANSFER_SD inBuffer,
			int inBufferSize, out SINGLE_TRANSFER_SD outBuffer,
			int outBufferSize, out int nbBytesReturned, IntPtr overlapped);

		/// <summary>
		/// The following method is a representation of the kernel32
		/// method CreateMutex.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern IntPtr CreateMutex([In] ref SECURITY_ATTRIBUTES mutexAttributes,
													int initialOwner,
													string name);

		/// <summary>
		/// The following method is a representation of the kernel32
		/// method ReleaseMutex.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern int ReleaseMutex(IntPtr mutex);

		/// <summary>
		/// The following method is a representation of the kernel32
		/// method WaitForSingleObject.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern int WaitForSingleObject(IntPtr handle, int timeout);

		#endregion Kernel method

		#region Structs

		/// <summary>
		/// The following structure is a representation of the
		/// SINGLE_TRANSFER structure use in some IO control codes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,
		CharSet = CharSet.Unicode, Pack = 1)]
		internal struct SINGLE_TRANSFER
		{
			// BM REQUEST flags
			public byte bmRequest;
			/// <summary>
			/// The fields from bmRequest to wLength mirror the eight-byte USB setup packet; with
			/// Pack = 1 their order and widths must match the driver's structure exactly.
			/// </summary>
			public byte bRequest;
			public ushort wValue;
			public ushort wIndex;
			public ushort wLength;
			/// <summary>
			/// The descriptor requests below set this to 5; the driver reads it as a timeout for
			/// the control transfer.
			/// </summary>
			public uint ulTimeOut;
			public byte reserved;
			public byte ucEndpointAddress;
			public int NtStatus;
			public int UsbdStatus;

			// ULONG isotransfer
			public int IsoPacketOffset;
			public int IsoPacketLength;

			/// <summary>
			/// Data for a transfer follows the header in the same buffer, so callers set this to
			/// SINGLE_TRANSFER.Size and the payload struct comes straight after this header.
			/// </summary>
			public int BufferOffset;
			public int BufferLength;

			/// <summary>
			/// Computed once from the packed layout; all IOCTL buffer sizes and offsets here depend
			/// on it, so adding or reordering fields changes every transfer.
			/// </summary>
			public static readonly int Size
				= Marshal.SizeOf(typeof(SINGLE_TRANSFER));
		}

		/// <summary>
		/// The following structure is a representation of the
		/// SINGLE_TRANSFER structure use in some IO control codes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,
		CharSet = CharSet.Unicode, Pack = 1)]
		internal struct SINGLE_TRANSFER_PM
		{
			/// <summary>
			/// The header must come first so that BufferOffset = SINGLE_TRANSFER.Size points at
			/// Buffer.
			/// </summary>
			public SINGLE_TRANSFER SingleTransfer;

			/// <summary>
			/// ByValArray marshals exactly 64 bytes inline; a managed array of another length will
			/// not match this fixed size.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
			public byte[] Buffer;

			public static readonly int Size
				= Marshal.SizeOf(typeof(SINGLE_TRANSFER_PM));
		}

		/// <summary>
		/// The following structure is a representation of the
		/// USB_DEVICE_DESCRIPTOR structure.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,
		CharSet = CharSet.Unicode, Pack = 1)]
		internal struct USB_DEVICE_DESCRIPTOR
		{
			/// <summary>
			/// These fields follow the 18-byte USB device descriptor. The short fields hold 16-bit
			/// values that can read as negative if the high bit is set.
			/// </summary>
			public byte bLength;
			public byte bDescriptorType;

			public short bcdUSB;
			public byte bDeviceClass;
			public byte bDeviceSubClass;
			public byte bDeviceProtocol;
			public byte bMaxPacketSize;

			public short idVendor;
			public short idProduct;
			public short bcdDevice;

			public byte iManufacturer;
			public byte iProduct;
			public byte iSerialNumber;

			public byte bNumConfigurations;

			/// <summary>
			/// With Pack = 1 this is 18, the value sent as wLength when requesting the device
			/// descriptor.
			/// </summary>
			public static readonly int Size
				= Marshal.SizeOf(typeof(USB_DEVICE_DESCRIPTOR));
		}

		/// <summary>
		/// The following structure is a representation of the
		/// SINGLE_TRANSFER structure when using device control code
		/// Get device descriptor.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,
		CharSet = CharSet.Unicode, Pack = 1)]
		internal struct SINGLE_TRANSFER_DD
		{
			public SINGLE_TRANSFER SingleTransfer;
			/// <summary>
			/// Lies directly after the header, where the driver writes the returned descriptor.
			/// </summary>
			public USB_DEVICE_DESCRIPTOR DeviceDescriptor;

			public static readonly int Size
				= Marshal.SizeOf(typeof(SINGLE_TRANSFER_DD));
		}

		/// <summary>
		/// The following structure is a representation of the
		/// USB_STRING_DESCRIPTOR structure.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,
		CharSet = CharSet.Unicode, Pack = 1)]
		internal struct USB_STRING_DESCRIPTOR
		{
			public byte bLength;
			public byte bDescriptorType;

			/// <summary>
			/// USB string descriptors carry UTF-16LE text and are at most 255 bytes in total; 255
			/// bytes here leave room for that text.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
			public byte[] Buffer;

			/// <summary>
			/// 2 + 255 = 257 bytes; the cast to ushort for wLength in GetUsbString keeps this
			/// value.
			/// </summary>
			public static readonly int Size
				= Marshal.SizeOf(typeof(USB_STRING_DESCRIPTOR));
		}

		/// <summary>
		/// The following structure is a representation of the
		/// SINGLE_TRANSFER structure when using device control code
		/// Get string descriptor.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,
		CharSet = CharSet.Unicode, Pack = 1)]
		internal struct SINGLE_TRANSFER_SD
		{
			public SINGLE_TRANSFER SingleTransfer;
			/// <summary>
			/// Lies directly after the header, where the driver writes the returned string
			/// descriptor.
			/// </summary>
			public USB_STRING_DESCRIPTOR StringDescriptor;

			public static readonly int Size
				= Marshal.SizeOf(typeof(SINGLE_TRANSFER_SD));
		}

		/// <summary>
		/// The following structure is a representation of the
		/// SECURITY_ATTRIBUTES structure.
		/// </summary>
		public struct SECURITY_ATTRIBUTES
		{
			/// <summary>
			/// This is the nLength member.
			/// </summary>
			public int nLength;

			/// <summary>
			/// This is the lpSecurityDescriptor member.
			/// </summary>
			public IntPtr lpSecurityDescriptor;

			/// <summary>
			/// This is the bInheritHandle member.
			/// </summary>
			public int bInheritHandle;
		}

		#endregion Structs

		#region Methods

		/// <summary>
		/// This method send to the USB driver the IOCTL to retrieve the
		/// USB device descriptor.
		/// </summary>
		/// <param name="deviceDescriptor">
		/// The USB device descriptor that will be filled.
		/// </param>
		/// <returns>
		/// This methods returns the value of the IOCTL command.
		/// </returns>
		internal static int GetUsbDeviceDescriptor(IntPtr handle,
						out SINGLE_TRANSFER_DD deviceDescriptor)
		{
			// The input buffer
			SINGLE_TRANSFER_DD ioInputData = new SINGLE_TRANSFER_DD();

			// Send the configuration descriptor as the data segment
			ioInputData.SingleTransfer.bmRequest = DIR_TO_DEVICE | DEVICE_TO_HOST;
			// A standard GET_DESCRIPTOR request: the descriptor type goes in the high byte of
			// wValue and the index in the low byte, which is 0 for the device descriptor.
			ioInputData.SingleTransfer.bRequest = (byte)StdRequests.GetDescriptor;
			ioInputData.SingleTransfer.wValue = (ushort)((byte)DscTypes.Device << 8);
			ioInputData.SingleTransfer.ulTimeOut = 5;

			//Data buffer
			ioInputData.SingleTransfer.BufferOffset = SINGLE_TRANSFER.Size;
			// wLength (what the device may return) and BufferLength (the space after the header)
			// are kept equal so the driver's copy always fits in DeviceDescriptor.
			ioInputData.SingleTransfer.wLength = (ushort)USB_DEVICE_DESCRIPTOR.Size;
			ioInputData.SingleTransfer.BufferLength
				= USB_DEVICE_DESCRIPTOR.Size;

			// Get a configuration descriptor
			int nb;
			// Returns nonzero on success. On failure deviceDescriptor is left unfilled and callers
			// must check retVal before reading it.
			int retVal = SafeNativeMethods.DeviceIoControl(
				handle, SafeNativeMethods.IOCTL_ADAPT_SEND_EP0_CONTROL_TRANSFER,
				ref ioInputData, SINGLE_TRANSFER_DD.Size, out deviceDescriptor,
				SINGLE_TRANSFER_DD.Size, out nb, IntPtr.Zero);

			return retVal;
		}

		/// <summary>
		/// This method retrieve the specified string into the USB
		/// device.
		/// </summary>
		/// <param name="stringIndex">
		/// The String index.
		/// </param>
		/// <param name="str">
		/// The desired string.
		/// </param>
		/// <returns>
		/// This methods returns the value of the IOCTL command
		/// </returns>
		internal static int GetUsbString(IntPtr handle, byte stringIndex, out string str)
		{
			// Stays null when the IOCTL fails.
			str = null;

            byte strDscType = (byte)DscTypes.String;

			// The input buffer
			SINGLE_TRANSFER_SD ioInputData = new SINGLE_TRANSFER_SD();

			// Send the configuration descriptor as the data segment
			ioInputData.SingleTransfer.bmRequest = DIR_TO_DEVICE | DEVICE_TO_HOST;
			ioInputData.SingleTransfer.bRequest = (byte)StdRequests.GetDescriptor;
			// For example, string index 2 gives wValue = (3 << 8) | 2 = 0x0302 when
			// DscTypes.String is 3.
			ioInputData.SingleTransfer.wValue = (ushort)((strDscType << 8) | stringIndex);
			ioInputData.SingleTransfer.ulTimeOut = 5;

			//Data buffer
			ioInputData.SingleTransfer.BufferOffset = SINGLE_TRANSFER.Size;
			ioInputData.SingleTransfer.wLength = (ushort)USB_STRING_DESCRIPTOR.Size;
			ioInputData.SingleTransfer.BufferLength
				= USB_STRING_DESCRIPTOR.Size;

			// Device descriptor
			SafeNativeMethods.SINGLE_TRANSFER_SD deviceDescriptor;
			int nb;
			int retVal = SafeNativeMethods.DeviceIoControl(
				handle, SafeNativeMethods.IOCTL_ADAPT_SEND_EP0_CONTROL_TRANSFER,
				ref ioInputData, SINGLE_TRANSFER_SD.Size, out deviceDescriptor,
				SINGLE_TRANSFER_SD.Size, out nb, IntPtr.Zero);

			// bLength counts the two-byte header plus the UTF-16 text, so bLength - 2 is the text
			// byte count; a bLength of 0 or 1 would make this count negative and throw.
			if (retVal != 0)
			{
				// Decode the unicode buffer into something readable
				// the 2 extra byte is alreay a unicode null
				str = System.Text.Encoding.Unicode.GetString(
					deviceDescriptor.StringDescriptor.Buffer,
					0, (deviceDescriptor.StringDescriptor.bLength - 2));
			}

			return retVal;
		}

		/// <summary>
		/// This method creates a mutex object with full permission for local access.
		/// </summary>
		/// <param name="initialOwner"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		internal static  IntPtr CreateFullLocalAccessMutex(int initialOwner, string name)
		{
			// Every user of this computer
			SecurityIdentifier securityIdentifier
				= new SecurityIdentifier(WellKnownSidType.WorldSid, null);

			// Full control, localhost only
			MutexAccessRule mutexAccessRule = new MutexAccessRule(
				securityIdentifier, MutexRights.FullControl, AccessControlType.Allow);

			// Define the security
			MutexSecurity mutexSecurity = new MutexSecurity();
			// Grants FullControl to the World SID, so processes under other accounts can open and
			// wait on the same named mutex.
			mutexSecurity.SetAccessRule(mutexAccessRule);

			// Populate the strucuture
			SECURITY_ATTRIBUTES mutexAttributes;
			mutexAttributes.nLength = Marshal.SizeOf(typeof(SECURITY_ATTRIBUTES));
			mutexAttributes.bInheritHandle = 0;

			// Pin the buffer
			byte[] securityDescriptor = mutexSecurity.GetSecurityDescriptorBinaryForm();
			// Pinned so the address handed to CreateMutex stays valid; the mutex copies the
			// descriptor during the call, so freeing the pin afterwards is fine.
			GCHandle pinnedBuffer = GCHandle.Alloc(securityDescriptor, GCHandleType.Pinned);
			try
			{
				mutexAttributes.lpSecurityDescriptor = Marshal.UnsafeAddrOfPinnedArrayElement(
					securityDescriptor, 0);

				// Create the mutex
				IntPtr handle = CreateMutex(ref mutexAttributes, initialOwner, name);
				if (handle == IntPtr.Zero)
				{
					// Runs before any other call that could overwrite the last Win32 error.
					int hr = Marshal.GetHRForLastWin32Error();
					Marshal.ThrowExceptionForHR(hr);
				}

				// The caller owns the returned handle and must close it with CloseHandle.
				return handle;;
			}
			finally
			{
				pinnedBuffer.Free();
			}
		}

		/// <summary>
		/// This method releases the mutex. 
		/// </summary>
		/// <param name="mutex"></param>
		internal static void ReleaseMutexException(IntPtr mutex)
		{
			// Fails, and so throws, when the calling thread does not own the mutex.
			int retVal = ReleaseMutex(mutex);
			if (retVal == 0)
			{
				int hr = Marshal.GetHRForLastWin32Error();
				Marshal.ThrowExceptionForHR(hr);
			}
		}

		/// <summary>
		/// This method wait for a signaled condition of an object.
		/// </summary>
		/// <param name="handle"></param>
		/// <param name="timeout"></param>
		internal static void WaitForSingleObjectException(IntPtr handle, int timeout)
		{
			int retVal = WaitForSingleObject(handle, timeout);
			// WAIT_OBJECT_0 (0) and WAIT_ABANDONED (0x80) both give ownership; any other result
			// throws, including a timeout. On a timeout no Win32 error is set, so the HRESULT may
			// not describe the real cause.
			if (retVal != 0 && retVal != 0x80)
			{
				int hr = Marshal.GetHRForLastWin32Error();
				Marshal.ThrowExceptionForHR(hr);
			}
		}

		#endregion Methods

	}
}
