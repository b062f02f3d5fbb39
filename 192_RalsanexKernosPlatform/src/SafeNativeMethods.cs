/*
 * Declares the Windows interop layer for USB and device work: marshaling layouts and constants for
 * SetupAPI enumeration, USB hub IOCTLs, a driver-specific endpoint-0 control-transfer IOCTL,
 * device-change notifications and a named mutex, plus thin wrappers that turn Win32 failures into
 * exceptions. GetUsbDevices is the main flow. It checks the pointer size and picks the 32-bit
 * (Pack 1) or 64-bit (Pack 8) structure set. It opens a device information set for an interface
 * class GUID and walks every present interface. For each one it builds a UsbDeviceEntry from the
 * interface path, the driver key and the instance ID, and it destroys the set in a finally block.
 * The other helpers work on handles the caller opens and keeps. GetUsbString asks a hub for a
 * connection's string descriptor, and the GetCyUsb helpers send control transfers straight to a
 * device.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// With SuppressUnmanagedCodeSecurity, the runtime skips its security stack walk on each call
    /// into the native entry points declared here. The class holds no state, so every helper
    /// depends only on its arguments and on the last Win32 error, which the SetLastError imports
    /// capture.
    /// </summary>
    [SuppressUnmanagedCodeSecurity()]
    static class SafeNativeMethods
    {
        /// <summary>
        /// 32-bit layout of the device information element. With Pack 1 and a 4-byte IntPtr, the
        /// fields sum to 4 + 16 + 4 + 4 = 28 bytes. GetUsbDevices sets cbSize to Size on every pass
        /// before handing the struct to SetupAPI.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        internal struct SP_DEVINFO_DATA
        {
            internal int cbSize;
            internal Guid ClassGuid;
            internal int DevInst;
            internal IntPtr Reserved;

            /// <summary>
            /// Measured by the marshaler, so it follows the process bitness and packing rather than
            /// a hard-coded byte count.
            /// </summary>
            internal static readonly int Size = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
        }

        /// <summary>
        /// 64-bit counterpart used by GetUsbDevices64. Pack 8 lets the 8-byte Reserved pointer
        /// align after the 24 bytes before it, giving 32 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
        internal struct SP_DEVINFO_DATA_64
        {
            internal int cbSize;
            internal Guid ClassGuid;
            internal int DevInst;
            internal IntPtr Reserved;

            internal static readonly int Size = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
        }

        /// <summary>
        /// 32-bit layout of one enumerated device interface. SetupDiEnumDeviceInterfaces fills it,
        /// and it is then passed back by ref to fetch the interface detail. cbSize must equal Size
        /// before the first call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        internal struct SP_DEVICE_INTERFACE_DATA
        {
            internal int cbSize;
            internal Guid InterfaceClassGuid;
            internal int Flags;
            internal IntPtr Reserved;

            internal static readonly int Size = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA));
        }

        /// <summary>
        /// 64-bit interface data. Pack 8 aligns the trailing pointer, so the size grows from 28 to
        /// 32 bytes on a 64-bit process.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
        internal struct SP_DEVICE_INTERFACE_DATA_64
        {
            internal int cbSize;
            internal Guid InterfaceClassGuid;
            internal int Flags;
            internal IntPtr Reserved;

            /// <summary>
            /// GetUsbDevices64 writes this into cbSize once before its loop and reuses the same
            /// instance for every index.
            /// </summary>
            internal static readonly int Size = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA_64));
        }

        /// <summary>
        /// Values stored in the Speed byte of USB_NODE_CONNECTION_INFORMATION_EX, so that byte must
        /// be cast to read it as this enum.
        /// </summary>
        internal enum USB_DEVICE_SPEED : int
        {
            UsbLowSpeed = 0,
            UsbFullSpeed = 1,
            UsbHighSpeed = 2
        }

        /// <summary>
        /// Standard 18-byte USB device descriptor with no padding under Pack 1
        /// (1+1+2+1+1+1+1+2+2+2+1+1+1+1). The 16-bit fields are signed Int16, so a vendor or
        /// product ID of 0x8000 or above reads as negative unless cast to ushort.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_DEVICE_DESCRIPTOR
        {
            internal byte bLength;
            internal byte bDescriptorType;
            internal Int16 bcdUSB;
            internal byte bDeviceClass;
            internal byte bDeviceSubClass;
            internal byte bDeviceProtocol;
            internal byte bMaxPacketSize;
            internal Int16 idVendor;
            internal Int16 idProduct;
            internal Int16 bcdDevice;
            /// <summary>
            /// The three i* fields are string descriptor indexes that can be passed as stringIndex
            /// to GetUsbString or GetCyUsbString. Under the USB standard, an index of 0 means the
            /// device has no such string.
            /// </summary>
            internal byte iManufacturer;
            internal byte iProduct;
            internal byte iSerialNumber;
            internal byte bNumConfigurations;

            /// <summary>
            /// 18 with Pack 1. GetCyUsbDeviceDescriptor uses it as both the requested transfer
            /// length and the buffer length.
            /// </summary>
            internal static readonly int Size = Marshal.SizeOf(typeof(USB_DEVICE_DESCRIPTOR));
        }

        /// <summary>
        /// Device generation values as the native enumeration defines them. Declared as int so they
        /// marshal as 4 bytes.
        /// </summary>
        internal enum USB_DEVICE_TYPE : int
        {
            Usb11Device = 0,
            Usb20Device = 1
        }

        /// <summary>
        /// Values returned in ConnectionStatus of the node connection structures. Only
        /// DeviceConnected means a working device is attached; the higher values name specific
        /// failure reasons for that port.
        /// </summary>
        internal enum USB_CONNECTION_STATUS : int
        {
            NoDeviceConnected = 0,
            DeviceConnected = 1,
            DeviceFailedEnumeration = 2,
            DeviceGeneralFailure = 3,
            DeviceCausedOvercurrent = 4,
            DeviceNotEnoughPower = 5,
            DeviceNotEnoughBandwidth = 6,
            DeviceHubNestedTooDeeply = 7,
            DeviceInLegacyHub = 8,
        }

        /// <summary>
        /// Discriminates the NodeType field of USB_NODE_INFORMATION. HubInformation is meaningful
        /// only when the value is UsbHub.
        /// </summary>
        internal enum USB_HUB_NODE : int
        {
            UsbHub = 0,
            UsbMIParent = 1,
        }

        /// <summary>
        /// USB endpoint descriptor packed to its 7 wire bytes (1+1+1+1+2+1).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_ENDPOINT_DESCRIPTOR
        {
            internal byte bLength;
            internal byte bDescriptorType;
            internal byte bEndpointAddress;
            internal byte bmAttributes;
            internal short wMaxPacketSize;
            internal byte bInterval;
        }

        /// <summary>
        /// One open pipe entry, 7 + 4 = 11 bytes under Pack 1. The connection structures embed 30
        /// of these inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_PIPE_INFO
        {
            internal USB_ENDPOINT_DESCRIPTOR EndpointDescriptor;
            internal int ScheduleOffset;
        }

        /// <summary>
        /// Hub descriptor with 64 bytes of port mask stored inline, for a packed size of
        /// 1+1+1+2+1+1+64 = 71 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_HUB_DESCRIPTOR
        {
            internal byte bDescriptorLength;
            internal byte bDescriptorType;
            internal byte bNumberOfPorts;
            internal Int16 wHubCharacteristics;
            internal byte bPowerOnToPowerGood;
            internal byte bHubControlCurrent;

            /// <summary>
            /// ByValArray makes the mask part of the struct's own bytes instead of a pointer, so
            /// the native side sees exactly 64 contiguous bytes here.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            internal byte[] bRemoveAndPowerMask;
        }

        /// <summary>
        /// Hub descriptor plus one power flag byte, 72 bytes packed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_HUB_INFORMATION
        {
            internal USB_HUB_DESCRIPTOR HubDescriptor;
            internal byte HubIsBusPowered;
        }

        /// <summary>
        /// Reply to IOCTL_USB_GET_NODE_INFORMATION: a 4-byte node type followed by hub information,
        /// 76 bytes. The matching DeviceIoControl overload uses this type for both input and
        /// output.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_NODE_INFORMATION
        {
            internal USB_HUB_NODE NodeType;
            internal USB_HUB_INFORMATION HubInformation;

            internal static readonly int Size = Marshal.SizeOf(typeof(USB_NODE_INFORMATION));
        }

        /// <summary>
        /// Per-port reply from a hub. The caller sets ConnectionIndex to the port to query, and the
        /// hub fills the rest. The inline PipeList of 30 × 11 bytes makes the packed total 4 + 18 +
        /// 1+1+1 + 2 + 4 + 4 + 330 = 365 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_NODE_CONNECTION_INFORMATION
        {
            internal int ConnectionIndex;
            internal USB_DEVICE_DESCRIPTOR DeviceDescriptor;
            internal byte CurrentConfigurationValue;
            internal byte LowSpeed;
            internal byte DeviceIsHub;
            internal short DeviceAddress;
            internal int NumberOfOpenPipes;
            internal USB_CONNECTION_STATUS ConnectionStatus;

            /// <summary>
            /// Fixed at 30 entries. NumberOfOpenPipes says how many of them are filled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            internal USB_PIPE_INFO[] PipeList;

            internal static readonly int Size = Marshal.SizeOf(typeof(USB_NODE_CONNECTION_INFORMATION));
        }

        /// <summary>
        /// Same shape and size as USB_NODE_CONNECTION_INFORMATION. Only the LowSpeed byte is
        /// replaced by a Speed byte that can express more than two speeds.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_NODE_CONNECTION_INFORMATION_EX
        {
            internal int ConnectionIndex;
            internal USB_DEVICE_DESCRIPTOR DeviceDescriptor;
            internal byte CurrentConfigurationValue;
            /// <summary>
            /// Holds a USB_DEVICE_SPEED value as a single byte.
            /// </summary>
            internal byte Speed;
            internal byte DeviceIsHub;
            internal short DeviceAddress;
            internal int NumberOfOpenPipes;
            internal USB_CONNECTION_STATUS ConnectionStatus;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            internal USB_PIPE_INFO[] PipeList;

            internal static readonly int Size = Marshal.SizeOf(typeof(USB_NODE_CONNECTION_INFORMATION_EX));
        }

        /// <summary>
        /// Variable-length reply header: ActualLength followed by only the first character of the
        /// hub name. Size is 6 bytes (4 + one UTF-16 char), so an IOCTL given Size as the output
        /// length has room for no more of the name than that.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_ROOT_HUB_NAME
        {
            internal int ActualLength;
            internal char RootHubName;

            internal static readonly int Size = Marshal.SizeOf(typeof(USB_ROOT_HUB_NAME));
        }

        /// <summary>
        /// Same variable-length pattern keyed by port: the caller supplies ConnectionIndex, and the
        /// name of the hub attached there starts at NodeName.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_NODE_CONNECTION_NAME
        {
            internal int ConnectionIndex;
            internal int ActualLength;
            internal char NodeName;

            internal static readonly int Size = Marshal.SizeOf(typeof(USB_NODE_CONNECTION_NAME));
        }

        /// <summary>
        /// Variable-length driver key reply for the device on the given port. Only the first
        /// character fits in the declared struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_NODE_CONNECTION_DRIVERKEY_NAME
        {
            internal int ConnectionIndex;
            internal int ActualLength;
            internal char DriverKeyName;

            internal static readonly int Size = Marshal.SizeOf(typeof(USB_NODE_CONNECTION_DRIVERKEY_NAME));
        }

        /// <summary>
        /// Descriptor request to a hub port: a 12-byte setup header followed by 255 bytes into
        /// which the returned descriptor is written. That makes 267 bytes under Pack 1.
        /// GetUsbString fills ConnectionIndex, wValue, wIndex and wLength and reads the answer from
        /// Data.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_DESCRIPTOR_REQUEST_STRING
        {
            internal int ConnectionIndex;
            internal byte bmRequest;
            internal byte bRequest;
            internal ushort wValue;
            internal ushort wIndex;
            internal ushort wLength;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
            internal byte[] Data;

            internal static readonly int Size = Marshal.SizeOf(typeof(USB_DESCRIPTOR_REQUEST_STRING));
            /// <summary>
            /// 267 − 255 = 12, the length of the header alone, for callers that append their own
            /// data buffer.
            /// </summary>
            internal static readonly int SizeWithoutData = Marshal.SizeOf(typeof(USB_DESCRIPTOR_REQUEST_STRING)) - 255;
        }

        /// <summary>
        /// Host controller driver key reply, again a length followed by the first character only.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_HCD_DRIVERKEY_NAME
        {
            internal int ActualLength;
            internal char DriverKeyName;

            internal static readonly int Size = Marshal.SizeOf(typeof(USB_HCD_DRIVERKEY_NAME));
        }

        /// <summary>
        /// Request header for the driver-specific control-transfer IOCTL, 38 bytes under Pack 1
        /// (1+1+2+2+2+4+1+1+6×4). BufferOffset and BufferLength tell the driver where the data
        /// stage lies relative to the start of this header. Each helper here sets BufferOffset to
        /// Size so the data immediately follows the header.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct SINGLE_TRANSFER
        {
            internal byte bmRequest;
            internal byte bRequest;
            internal ushort wValue;
            internal ushort wIndex;
            internal ushort wLength;
            internal UInt32 ulTimeOut;
            internal byte reserved;
            internal byte ucEndpointAddress;
            internal int NtStatus;
            internal int UsbdStatus;
            internal int IsoPacketOffset;
            internal int IsoPacketLength;
            internal int BufferOffset;
            internal int BufferLength;

            internal static readonly int Size = Marshal.SizeOf(typeof(SINGLE_TRANSFER));
        }

        /// <summary>
        /// Transfer header followed by a 4096-byte inline data area, 38 + 4096 = 4134 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct SINGLE_TRANSFER_EEPROMID
        {
            internal SINGLE_TRANSFER SingleTransfer;

            internal const int EEPROM_MAX_SIZE = 4096;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = EEPROM_MAX_SIZE)]
            internal byte[] EepromData;

            internal static readonly int Size = Marshal.SizeOf(typeof(SINGLE_TRANSFER_EEPROMID));
        }

        /// <summary>
        /// Transfer header followed directly by a device descriptor, 38 + 18 = 56 bytes.
        /// GetCyUsbDeviceDescriptor relies on that offset of 38.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct SINGLE_TRANSFER_DD
        {
            internal SINGLE_TRANSFER SingleTransfer;
            internal USB_DEVICE_DESCRIPTOR DeviceDescriptor;

            internal static readonly int Size = Marshal.SizeOf(typeof(SINGLE_TRANSFER_DD));
        }

        /// <summary>
        /// String descriptor as received: two header bytes, then up to 128 UTF-16 characters (256
        /// bytes, because CharSet.Unicode marshals char as 2 bytes), 258 bytes in all. bLength
        /// counts the header plus the string bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct USB_STRING_DESCRIPTOR
        {
            internal byte bLength;
            internal byte bDescriptorType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            internal char[] Buffer;

            internal static readonly int Size = Marshal.SizeOf(typeof(USB_STRING_DESCRIPTOR));
        }

        /// <summary>
        /// Transfer header followed by a string descriptor, 38 + 258 = 296 bytes. It is the in and
        /// out buffer for GetCyUsbString.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct SINGLE_TRANSFER_SD
        {
            internal SINGLE_TRANSFER SingleTransfer;
            internal USB_STRING_DESCRIPTOR StringDescriptor;

            internal static readonly int Size = Marshal.SizeOf(typeof(SINGLE_TRANSFER_SD));
        }

        /// <summary>
        /// Header of the interface detail reply. The path that follows is variable length, so
        /// GetUsbDevices uses a raw byte buffer and copies only this struct's Size into its first
        /// four bytes as cbSize. With 2-byte characters and Pack 1, that Size is 4 + 2 = 6.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        internal struct SP_DEVICE_INTERFACE_DETAIL_DATA
        {
            internal int cbSize;
            internal char DevicePath;

            internal static readonly int Size = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DETAIL_DATA));
        }

        /// <summary>
        /// 64-bit detail header. Pack 8 rounds 4 + 2 up to 8, and GetUsbDevices64 must put 8 rather
        /// than 6 into cbSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
        internal struct SP_DEVICE_INTERFACE_DETAIL_DATA_64
        {
            internal int cbSize;
            internal char DevicePath;

            internal static readonly int Size = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DETAIL_DATA_64));
        }

        /// <summary>
        /// Compared against the SetupDiGetClassDevs result, because that call signals failure with
        /// INVALID_HANDLE_VALUE (−1) rather than zero.
        /// </summary>
        internal static readonly IntPtr InvalidHandleValue = new IntPtr(-1);
        /// <summary>
        /// Passed as the timeout to WaitForSingleObject. −1 reaches the native side as 0xFFFFFFFF,
        /// which means wait with no time limit.
        /// </summary>
        internal const int Infinite = -1; // In millisec

        /// <summary>
        /// The error expected from the size-probing SetupAPI call that passes no buffer. Any other
        /// error there is treated as a real failure.
        /// </summary>
        internal const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// Bit flags for SetupDiGetClassDevs that may be ORed. GetUsbDevices passes PRESENT |
        /// DEVICEINTERFACE = 0x12, so the GUID is read as an interface class and only attached
        /// devices are listed.
        /// </summary>
        internal const int DIGCF_DEFAULT = 0x0001;
        internal const int DIGCF_PRESENT = 0x0002;
        internal const int DIGCF_ALLCLASSES = 0x0004;
        internal const int DIGCF_PROFILE = 0x0008;
        internal const int DIGCF_DEVICEINTERFACE = 0x0010;

        /// <summary>
        /// Property code that makes SetupDiGetDeviceRegistryProperty return the device's driver key
        /// string.
        /// </summary>
        internal const int SPDRP_DRIVER = 0x00000009; // Driver (R/W)

        /// <summary>
        /// Components from which Windows IOCTL codes are built. The codes below are already written
        /// as combined literal values.
        /// </summary>
        internal const int FILE_DEVICE_UNKNOWN = 0x00000022;
        internal const int FILE_ANY_ACCESS = 0;
        internal const int METHOD_BUFFERED = 0;
        internal const int METHOD_IN_DIRECT = 1;
        internal const int METHOD_OUT_DIRECT = 2;
        internal const int METHOD_NEITHER = 3;

        /// <summary>
        /// Arguments for CreateFile when opening an existing device by its path with shared read
        /// and write access.
        /// </summary>
        internal const int OPEN_EXISTING = 3;
        internal const int FILE_SHARE_READ = 1;
        internal const int FILE_SHARE_WRITE = 2;
        /// <summary>
        /// 0x80000000 is above int.MaxValue, so unchecked keeps the bit pattern and the constant
        /// equals int.MinValue.
        /// </summary>
        internal const int GENERIC_READ = unchecked((int)0x80000000);
        internal const int GENERIC_WRITE = 0x40000000;

        /// <summary>
        /// Results of WaitForSingleObject. Returned as int, the native failure value 0xFFFFFFFF
        /// reads as −1, and that is the only value WaitForSingleObjectException checks.
        /// </summary>
        internal const int WAIT_OBJECT_0 = 0x00000000;
        internal const int WAIT_ABANDONED = 0x00000080;
        internal const int WAIT_TIMEOUT = 0x00000102;
        internal const int WAIT_FAILED = -1;

        /// <summary>
        /// Hub and controller IOCTL codes. Each is sent through the DeviceIoControl overload whose
        /// struct matches the reply it expects.
        /// </summary>
        internal const int IOCTL_USB_GET_ROOT_HUB_NAME = 0x220408;

        internal const int IOCTL_USB_GET_NODE_INFORMATION = 0x220408;
        internal const int IOCTL_USB_GET_NODE_CONNECTION_INFORMATION = 0x22040c;
        internal const int IOCTL_USB_GET_NODE_CONNECTION_INFORMATION_EX = 0x220448;
        internal const int IOCTL_USB_GET_NODE_CONNECTION_NAME = 0x220414;
        internal const int IOCTL_USB_GET_NODE_CONNECTION_DRIVERKEY_NAME = 0x220420;

        /// <summary>
        /// Descriptor type codes go in the high byte of a request's wValue and the descriptor index
        /// in the low byte. For example, string type 3 with index 2 gives 0x0302.
        /// </summary>
        internal const int USB_DEVICE_DESCRIPTOR_TYPE = 0x01;
        internal const int USB_CONFIGURATION_DESCRIPTOR_TYPE = 0x02;
        internal const int USB_STRING_DESCRIPTOR_TYPE = 0x03;
        internal const int USB_INTERFACE_DESCRIPTOR_TYPE = 0x04;
        internal const int USB_ENDPOINT_DESCRIPTOR_TYPE = 0x05;

        /// <summary>
        /// Sent to a hub handle by GetUsbString with a USB_DESCRIPTOR_REQUEST_STRING in and out.
        /// </summary>
        internal const int IOCTL_USB_GET_DESCRIPTOR_FROM_NODE_CONNECTION = 0x220410;

        /// <summary>
        /// Asked of a host controller handle with USB_HCD_DRIVERKEY_NAME as the reply.
        /// </summary>
        internal const int IOCTL_GET_HCD_DRIVERKEY_NAME = 0x220424;

        /// <summary>
        /// Pieces of a USB bmRequestType byte: bit 7 is the direction, bits 5–6 the request type,
        /// bits 0–4 the recipient. REQ_VENDOR is 2 &lt;&lt; 5 = 0x40, and REQ_STANDARD |
        /// DEVICE_TO_HOST | TGT_DEVICE = 0x80, the value both GetCyUsb helpers use.
        /// </summary>
        internal const byte DIR_TO_DEVICE = (0x00);
        internal const byte TGT_DEVICE = 0x00;
        internal const byte REQ_STANDARD = (0x00 << 5);
        internal const byte REQ_VENDOR = (0x02 << 5);
        internal const byte DEVICE_TO_HOST = (0x80);
        internal const byte HOST_TO_DEVICE = (0x00);

        /// <summary>
        /// Codes understood by the device's own driver rather than a hub. They go to a handle
        /// opened on the device path, as the GetCyUsb helpers' handle argument shows.
        /// </summary>
        internal const int IOCTL_ADAPT_SEND_EP0_CONTROL_TRANSFER = 0x220020;
        internal const int IOCTL_ADAPT_GET_DEVICE_POWER_STATE = 0x220018;
        internal const int IOCTL_ADAPT_SET_DEVICE_POWER_STATE = 0x22001C;

        #region Device Notification Structs/Const

        /// <summary>
        /// Window message for device changes. Its wParam carries DBT_DEVICEARRIVAL or
        /// DBT_DEVICEREMOVECOMPLETE, and its lParam points to a DEV_BROADCAST_HDR whose device type
        /// is DBT_DEVTYP_DEVICEINTERFACE for interface events.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x0219;

        public const int DBT_DEVTYP_DEVICEINTERFACE = 0x00000005;
        public const int DBT_DEVICEARRIVAL = 0x00008000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x00008004;

        /// <summary>
        /// Flag for RegisterDeviceNotification saying that hRecipient is a window handle, so events
        /// arrive as WM_DEVICECHANGE messages on that window.
        /// </summary>
        public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;

        /// <summary>
        /// Notification filter and event payload for interface-class events. It has no StructLayout
        /// attribute, so the default sequential layout applies. dbcc_name is the first character of
        /// a variable-length device name that the native side writes past the end of the declared
        /// fields.
        /// </summary>
        internal struct DEV_BROADCAST_DEVICEINTERFACE
        {
            internal int dbcc_size;
            internal int dbcc_devicetype;
            internal int dbcc_reserved;
            internal Guid dbcc_classguid;
            internal char dbcc_name;

            internal static readonly int Size = Marshal.SizeOf(typeof(DEV_BROADCAST_DEVICEINTERFACE));
        }

        /// <summary>
        /// Common prefix of every broadcast structure. Reading dbch_DeviceType first tells a
        /// handler whether the lParam may be treated as DEV_BROADCAST_DEVICEINTERFACE.
        /// </summary>
        internal struct DEV_BROADCAST_HDR
        {
            internal UInt32 dbch_Size;
            internal UInt32 dbch_DeviceType;
            internal UInt32 dbch_Reserved;
        };

        #endregion

        /// <summary>
        /// Closes a native handle and converts a failed close (zero return) into a managed
        /// exception built from the last Win32 error. That error is only meaningful because the
        /// CloseHandle import sets SetLastError.
        /// </summary>
        internal static void CloseHandleException(IntPtr handle)
        {
            if (CloseHandle(handle) == 0)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        /// <summary>
        /// Reads one string descriptor from the device on a hub port, using the hub's handle and
        /// the port's connection index. On success the descriptor sits at the start of Data:
        /// Data[0] is bLength, and the UTF-16 text begins at byte 2. For example, bLength 12 yields
        /// 10 bytes, or 5 characters. A failed IOCTL returns an empty string, not an exception, and
        /// bLength under 2 also yields an empty string through Math.Max.
        /// </summary>
        internal static string GetUsbString(IntPtr handleHub, int connectionIndex, int stringIndex)
        {
            SafeNativeMethods.USB_DESCRIPTOR_REQUEST_STRING CommandUsbString = new SafeNativeMethods.USB_DESCRIPTOR_REQUEST_STRING();
            CommandUsbString.ConnectionIndex = connectionIndex;
            // Descriptor type in the high byte, index in the low byte: stringIndex 1 gives (3 <<
            // 8) | 1 = 0x0301.
            CommandUsbString.wValue = (ushort)(USB_STRING_DESCRIPTOR_TYPE << 8 | stringIndex);
            CommandUsbString.wIndex = 0x0409;
            // 255 equals the Data capacity. The largest bLength, 255, leaves at most 253 text
            // bytes from offset 2, which still lies inside Data.
            CommandUsbString.wLength = 255;
            SafeNativeMethods.USB_DESCRIPTOR_REQUEST_STRING ResultUsbString;
            int nBytesReturned;
            // The request and the reply are separate marshaled copies, and both are given the full
            // 267-byte Size. A nonzero return means success.
            if (SafeNativeMethods.DeviceIoControl(handleHub, SafeNativeMethods.IOCTL_USB_GET_DESCRIPTOR_FROM_NODE_CONNECTION, ref CommandUsbString, SafeNativeMethods.USB_DESCRIPTOR_REQUEST_STRING.Size, out ResultUsbString, SafeNativeMethods.USB_DESCRIPTOR_REQUEST_STRING.Size, out nBytesReturned, IntPtr.Zero) != 0)
                return System.Text.Encoding.Unicode.GetString(ResultUsbString.Data, 2, System.Math.Max(0, ResultUsbString.Data[0] - 2));
            else
                return string.Empty;
        }

        /// <summary>
        /// Asks the device for its 18-byte device descriptor over endpoint 0 through the
        /// driver-specific control-transfer IOCTL. It returns the raw DeviceIoControl result,
        /// nonzero on success. The descriptor is read from deviceDescriptor.DeviceDescriptor, which
        /// lies right after the 38-byte transfer header.
        /// </summary>
        internal static int GetCyUsbDeviceDescriptor(IntPtr handle, out SafeNativeMethods.SINGLE_TRANSFER_DD deviceDescriptor)
        {
            SafeNativeMethods.SINGLE_TRANSFER_DD CommandUsbString = new SafeNativeMethods.SINGLE_TRANSFER_DD();
            // 0x00 | 0x80 | 0x00 = 0x80: a standard request, device to host, addressed to the
            // device.
            CommandUsbString.SingleTransfer.bmRequest = REQ_STANDARD | DEVICE_TO_HOST | TGT_DEVICE;
            CommandUsbString.SingleTransfer.bRequest = 0x6; //get descriptor
            // Device descriptor type 1 in the high byte and index 0 gives wValue 0x0100.
            CommandUsbString.SingleTransfer.wValue = (ushort)(USB_DEVICE_DESCRIPTOR_TYPE << 8);
            CommandUsbString.SingleTransfer.ulTimeOut = 5;
            // The data stage starts right after the header, at offset 38, which is where
            // SINGLE_TRANSFER_DD places its DeviceDescriptor field.
            CommandUsbString.SingleTransfer.BufferOffset = SafeNativeMethods.SINGLE_TRANSFER.Size;
            CommandUsbString.SingleTransfer.wLength = (UInt16)SafeNativeMethods.USB_DEVICE_DESCRIPTOR.Size;
            // wLength is the USB request length and BufferLength the driver buffer length. Both
            // are 18 here so the device cannot send more than the field holds.
            CommandUsbString.SingleTransfer.BufferLength = SafeNativeMethods.USB_DEVICE_DESCRIPTOR.Size;
            int nBytesReturned;
            return SafeNativeMethods.DeviceIoControl(handle, SafeNativeMethods.IOCTL_ADAPT_SEND_EP0_CONTROL_TRANSFER, ref CommandUsbString, SafeNativeMethods.SINGLE_TRANSFER_DD.Size, out deviceDescriptor, SafeNativeMethods.SINGLE_TRANSFER_DD.Size, out nBytesReturned, IntPtr.Zero);
        }

        /// <summary>
        /// Fetches string descriptor stringIndex from the device over endpoint 0. On success it
        /// converts the descriptor's UTF-16 buffer to a string, and on failure it sets str to null.
        /// Either way it returns the DeviceIoControl result, so callers test that result for
        /// nonzero before using str.
        /// </summary>
        internal static int GetCyUsbString(IntPtr handle, byte stringIndex, out string str)
        {
            SafeNativeMethods.SINGLE_TRANSFER_SD CommandUsbString = new SafeNativeMethods.SINGLE_TRANSFER_SD();
            CommandUsbString.SingleTransfer.bmRequest = REQ_STANDARD | DEVICE_TO_HOST | TGT_DEVICE;
            CommandUsbString.SingleTransfer.bRequest =  0x6; //get descriptor
            // stringIndex 2 gives wValue (3 << 8) | 2 = 0x0302.
            CommandUsbString.SingleTransfer.wValue = (ushort)(USB_STRING_DESCRIPTOR_TYPE << 8 | stringIndex);
            CommandUsbString.SingleTransfer.ulTimeOut = 5;
            CommandUsbString.SingleTransfer.BufferOffset = SafeNativeMethods.SINGLE_TRANSFER.Size;
            // 258 bytes: two header bytes plus the 128-character buffer.
            CommandUsbString.SingleTransfer.wLength = (UInt16)SafeNativeMethods.USB_STRING_DESCRIPTOR.Size;
            CommandUsbString.SingleTransfer.BufferLength = SafeNativeMethods.USB_STRING_DESCRIPTOR.Size;
            SafeNativeMethods.SINGLE_TRANSFER_SD ResultUsbString;
            int nBytesReturned;
            int nRetVal = SafeNativeMethods.DeviceIoControl(handle, SafeNativeMethods.IOCTL_ADAPT_SEND_EP0_CONTROL_TRANSFER, ref CommandUsbString, SafeNativeMethods.SINGLE_TRANSFER_SD.Size, out ResultUsbString, SafeNativeMethods.SINGLE_TRANSFER_SD.Size, out nBytesReturned, IntPtr.Zero);
            if (nRetVal != 0)
            {
                // bLength counts bytes including the two header bytes, so the character count is
                // (bLength − 2) / 2. For example, bLength 12 gives 5 characters, and the largest,
                // 255, gives 126, within the 128-char buffer. Integer division drops an odd
                // trailing byte.
                str = new string(ResultUsbString.StringDescriptor.Buffer, 0, System.Math.Max(0, ResultUsbString.StringDescriptor.bLength - 2)/2);
                return nRetVal;
            }
            str = null;
            return nRetVal;
        }


        /// <summary>
        /// Lists every present device interface of the given interface class. For each one, the
        /// SetupAPI pattern is a size probe followed by a fetch, applied to the detail path and
        /// then the driver key. On 64-bit processes it hands off at once to the Pack 8 version,
        /// because the Pack 1 structures only match the native layout on 32-bit. Any SetupAPI
        /// failure other than the expected size probe throws. The device information set is
        /// released on every exit path.
        /// </summary>
        internal static UsbDeviceEntryCollection GetUsbDevices(Guid interfaceClassGuid)
        {
            // IntPtr.Size is 8 on a 64-bit process, and the 64-bit layouts are needed there.
            if (IntPtr.Size >= 8) return GetUsbDevices64(interfaceClassGuid);

            // The 4 bytes of the 32-bit detail header size (6 with 2-byte chars), later stamped
            // into each detail buffer as cbSize.
            byte[] detailBytes = BitConverter.GetBytes(SP_DEVICE_INTERFACE_DETAIL_DATA.Size);

            UsbDeviceEntryCollection usbDevices = new UsbDeviceEntryCollection();

            // No enumerator or parent window is given, and the handle returned must later be freed
            // with SetupDiDestroyDeviceInfoList.
            IntPtr hDevInfo = SetupDiGetClassDevs(ref interfaceClassGuid, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            if (hDevInfo == InvalidHandleValue)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
            // Everything after a valid handle is inside try, so the finally block destroys the set
            // even when a step below throws.
            try
            {
                SP_DEVICE_INTERFACE_DATA devInterfaceData = new SP_DEVICE_INTERFACE_DATA();
                devInterfaceData.cbSize = SP_DEVICE_INTERFACE_DATA.Size;
                int index;
                // Indexes run from 0 until the call returns zero. Any failure, including running
                // past the last interface, ends the loop rather than throwing.
                for (index = 0; SetupDiEnumDeviceInterfaces(hDevInfo, IntPtr.Zero, ref interfaceClassGuid, index, ref devInterfaceData) != 0; index++)
                {
                    SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
                    devInfoData.cbSize = SP_DEVINFO_DATA.Size;

                    int length;
                    // Probe call with no buffer: it is expected to fail with
                    // ERROR_INSUFFICIENT_BUFFER and return the needed byte count in length. Any
                    // other error throws.
                    if (SetupDiGetDeviceInterfaceDetail(hDevInfo, ref devInterfaceData, IntPtr.Zero, 0, out length, out devInfoData) == 0
                        && Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
                    {
                        Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
                    }

                    // The buffer holds the 4-byte header plus the whole null-terminated path,
                    // sized exactly to the probe result.
                    byte[] devicePath = new byte[length];
                    // cbSize must be the fixed header size, not the buffer length, or SetupAPI
                    // rejects the buffer. Only the first four bytes are written.
                    Buffer.BlockCopy(detailBytes, 0, devicePath, 0, detailBytes.Length);

                    int cbDetailData;
                    // Second call fills the buffer and devInfoData. Failure here always throws.
                    if (SetupDiGetDeviceInterfaceDetail(hDevInfo, ref devInterfaceData, devicePath, length, out cbDetailData, out devInfoData) == 0)
                    {
                        Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
                    }

                    string usbAddress;
                    // The path starts after the 4-byte cbSize and ends one character before the
                    // terminator. For example, a 100-byte buffer with 2-byte chars decodes bytes 4
                    // through 97, which is 47 characters.
                    if (Marshal.SystemDefaultCharSize == 1)
                        usbAddress = System.Text.Encoding.Default.GetString(devicePath, 4, devicePath.Length - 4 - Marshal.SystemDefaultCharSize);
                    else
                        usbAddress = System.Text.Encoding.Unicode.GetString(devicePath, 4, devicePath.Length - 4 - Marshal.SystemDefaultCharSize);
                    UsbDeviceEntry usbDevice = new UsbDeviceEntry();
                    // The decoded interface path becomes the device's address, and the class GUID
                    // is copied so each entry records which interface it came from.
                    usbDevice.Address = new PnpDeviceAddress(usbAddress);
                    usbDevice.DeviceInterfaceGuid = interfaceClassGuid;

                    // Reset before reuse so a probe that reports nothing leaves length at 0 and
                    // the driver key block is skipped.
                    length = 0;
                    int dataType;
                    // Size probe for the driver key: its return value is ignored and only length
                    // is used. A device with no driver key gets no DriverKey value.
                    SetupDiGetDeviceRegistryProperty(hDevInfo, ref devInfoData, SPDRP_DRIVER, out dataType, null, 0, out length);
                    if (length != 0)
                    {
                        byte[] driverKey = new byte[length];
                        // Once a size is known, a failed fetch throws.
                        if (SetupDiGetDeviceRegistryProperty(hDevInfo, ref devInfoData, SPDRP_DRIVER, out dataType, driverKey, driverKey.Length, out length) == 0)
                        {
                            Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
                        }

                        // length is in bytes and includes the terminator, so one character's worth
                        // of bytes is trimmed off the end.
                        if (Marshal.SystemDefaultCharSize == 1)
                            usbDevice.DriverKey = System.Text.Encoding.Default.GetString(driverKey, 0, driverKey.Length - Marshal.SystemDefaultCharSize);
                        else
                            usbDevice.DriverKey = System.Text.Encoding.Unicode.GetString(driverKey, 0, driverKey.Length - Marshal.SystemDefaultCharSize);
                    }

                    length = 0;
                    // Same probe pattern for the instance ID, but length here counts characters,
                    // not bytes.
                    SetupDiGetDeviceInstanceId(hDevInfo, ref devInfoData, null, 0, out length);
                    if (length != 0)
                    {
                        char[] InstanceId = new char[length];
                        // Unlike the driver key, a failed fetch does not throw. DeviceInstanceID
                        // is simply left unset.
                        if (SetupDiGetDeviceInstanceId(hDevInfo, ref devInfoData, InstanceId, length, out length) != 0)
                        {
                            // Drops the trailing null: length N yields N − 1 characters.
                            usbDevice.DeviceInstanceID = new string(InstanceId, 0, InstanceId.Length - 1);
                        }
                    }

                    // The entry is added whether or not the driver key and instance ID were found.
                    // Only the address and GUID are certain to be set.
                    usbDevices.Add(usbDevice);
                }
            }
            finally
            {
                // Runs on normal completion and on any exception from the loop. The return value
                // is not checked.
                SafeNativeMethods.SetupDiDestroyDeviceInfoList(hDevInfo);
            }

            return usbDevices;
        }

        /// <summary>
        /// 64-bit form of GetUsbDevices, with the same steps, error handling and string trimming.
        /// The differences are the Pack 8 structures, whose cbSize values differ, and the detail
        /// header size stamped into each buffer.
        /// </summary>
        private static UsbDeviceEntryCollection GetUsbDevices64(Guid interfaceClassGuid)
        {
            // With Pack 8 the detail header Size is 8, so cbSize in each detail buffer gets 8.
            byte[] detailBytes = BitConverter.GetBytes(SP_DEVICE_INTERFACE_DETAIL_DATA_64.Size);

            UsbDeviceEntryCollection usbDevices = new UsbDeviceEntryCollection();

            // Same flags as the 32-bit path: present devices only, GUID read as an interface
            // class.
            IntPtr hDevInfo = SetupDiGetClassDevs(ref interfaceClassGuid, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            if (hDevInfo == InvalidHandleValue)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
            try
            {
                SP_DEVICE_INTERFACE_DATA_64 devInterfaceData = new SP_DEVICE_INTERFACE_DATA_64();
                // The 64-bit interface data size goes into cbSize once and the struct is reused
                // for every index.
                devInterfaceData.cbSize = SP_DEVICE_INTERFACE_DATA_64.Size;
                int index;
                for (index = 0; SetupDiEnumDeviceInterfaces(hDevInfo, IntPtr.Zero, ref interfaceClassGuid, index, ref devInterfaceData) != 0; index++)
                {
                    SP_DEVINFO_DATA_64 devInfoData = new SP_DEVINFO_DATA_64();
                    // Set on each pass so every SetupAPI call sees the 64-bit element size.
                    devInfoData.cbSize = SP_DEVINFO_DATA_64.Size;

                    int length;
                    // Expected to fail with ERROR_INSUFFICIENT_BUFFER. That failure only reports
                    // the needed size, and any other error throws.
                    if (SetupDiGetDeviceInterfaceDetail(hDevInfo, ref devInterfaceData, IntPtr.Zero, 0, out length, out devInfoData) == 0
                        && Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
                    {
                        Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
                    }

                    byte[] devicePath = new byte[length];
                    // Only the 4-byte int is copied, even though the header size it carries is 8.
                    Buffer.BlockCopy(detailBytes, 0, devicePath, 0, detailBytes.Length);

                    int cbDetailData;
                    // The fetch must succeed once the size is known, or the method throws.
                    if (SetupDiGetDeviceInterfaceDetail(hDevInfo, ref devInterfaceData, devicePath, length, out cbDetailData, out devInfoData) == 0)
                    {
                        Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
                    }

                    string usbAddress;
                    // The path still begins at byte 4 because the DevicePath field follows the
                    // 4-byte cbSize, even though padding makes the struct 8 bytes.
                    if (Marshal.SystemDefaultCharSize == 1)
                        usbAddress = System.Text.Encoding.Default.GetString(devicePath, 4, devicePath.Length - 4 - Marshal.SystemDefaultCharSize);
                    else
                        usbAddress = System.Text.Encoding.Unicode.GetString(devicePath, 4, devicePath.Length - 4 - Marshal.SystemDefaultCharSize);
                    UsbDeviceEntry usbDevice = new UsbDeviceEntry();
                    usbDevice.Address = new PnpDeviceAddress(usbAddress);
                    usbDevice.DeviceInterfaceGuid = interfaceClassGuid;

                    length = 0;
                    int dataType;
                    // Driver key probe whose result is ignored. A zero length skips the property.
                    SetupDiGetDeviceRegistryProperty(hDevInfo, ref devInfoData, SPDRP_DRIVER, out dataType, null, 0, out length);
                    if (length != 0)
                    {
                        byte[] driverKey = new byte[length];
                        if (SetupDiGetDeviceRegistryProperty(hDevInfo, ref devInfoData, SPDRP_DRIVER, out dataType, driverKey, driverKey.Length, out length) == 0)
                        {
                            Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
                        }

                        if (Marshal.SystemDefaultCharSize == 1)
                            usbDevice.DriverKey = System.Text.Encoding.Default.GetString(driverKey, 0, driverKey.Length - Marshal.SystemDefaultCharSize);
                        else
                            usbDevice.DriverKey = System.Text.Encoding.Unicode.GetString(driverKey, 0, driverKey.Length - Marshal.SystemDefaultCharSize);
                    }

                    length = 0;
                    // Instance ID sizes are in characters, and a failed fetch leaves
                    // DeviceInstanceID unset without throwing.
                    SetupDiGetDeviceInstanceId(hDevInfo, ref devInfoData, null, 0, out length);
                    if (length != 0)
                    {
                        char[] InstanceId = new char[length];
                        if (SetupDiGetDeviceInstanceId(hDevInfo, ref devInfoData, InstanceId, length, out length) != 0)
                        {
                            usbDevice.DeviceInstanceID = new string(InstanceId, 0, InstanceId.Length - 1);
                        }
                    }

                    usbDevices.Add(usbDevice);
                }
            }
            finally
            {
                // Releases the device information set on every exit path.
                SafeNativeMethods.SetupDiDestroyDeviceInfoList(hDevInfo);
            }

            return usbDevices;
        }

        private static UsbDeviceEntry GetUsbDevice64(PnpDeviceAddress address)
        {
            return null;
        }

        /// <summary>
        /// Subscribes a window to interface arrival and removal events described by the filter. It
        /// returns a notification handle, or zero on failure with the last error set. A nonzero
        /// handle is what UnregisterDeviceNotification takes.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr RegisterDeviceNotification(
           IntPtr hRecipient,
           ref DEV_BROADCAST_DEVICEINTERFACE NotificationFilter,
           UInt32 Flags);

        /// <summary>
        /// Native BOOL marshaled as bool: false means the handle was not unregistered.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool UnregisterDeviceNotification(IntPtr Handle);

        #region Windows Security

        /// <summary>
        /// Native security attributes with default sequential layout. lpSecurityDescriptor only
        /// borrows memory the caller pins, so the struct owns nothing and needs no disposal.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable")]
        [StructLayout(LayoutKind.Sequential)]
        public struct SECURITY_ATTRIBUTES
        {
            public int nLength;

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources")]
            public IntPtr lpSecurityDescriptor;

            public int bInheritHandle;
        }

        /// <summary>
        /// Creates or opens a mutex with a security descriptor built in managed code. The rule is
        /// turned into a self-relative binary descriptor, which is pinned so its address stays
        /// fixed while CreateMutex reads it. The handle is returned to the caller, who owns it and
        /// later releases or closes it with the other wrappers. Only a zero handle counts as
        /// failure, and that throws.
        /// </summary>
        internal static IntPtr CreateFullLocalAccessMutex(int initialOwner, string name)
        {
            // Create a security descriptor that allows anyone to do anything with
            // the mutex object, and assign it to the security attributes of the mutex.
            MutexAccessRule acl = new MutexAccessRule(
                new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                MutexRights.FullControl,
                AccessControlType.Allow);

            // SetAccessRule replaces any rule for the same SID, so the descriptor holds just this
            // one allow entry.
            MutexSecurity mSec = new MutexSecurity();
            mSec.SetAccessRule(acl);
            SECURITY_ATTRIBUTES mutexAttributes;
            // The native side checks nLength against the structure size it expects.
            mutexAttributes.nLength = Marshal.SizeOf(typeof(SECURITY_ATTRIBUTES));
            // Zero keeps child processes from inheriting the mutex handle.
            mutexAttributes.bInheritHandle = 0;
            byte[] sd = mSec.GetSecurityDescriptorBinaryForm();
            // The garbage collector may move managed arrays, so the array is pinned before its
            // address is taken.
            GCHandle pinnedSD = GCHandle.Alloc(sd, GCHandleType.Pinned);
            try
            {
                mutexAttributes.lpSecurityDescriptor = Marshal.UnsafeAddrOfPinnedArrayElement(sd, 0);

                IntPtr mutex = CreateMutex(ref mutexAttributes, initialOwner, name);
                if (mutex == IntPtr.Zero)
                {
                    Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
                }
                return mutex;
            }
            finally
            {
                // The descriptor is only read during CreateMutex, so it is unpinned in finally
                // whether creation succeeds or throws.
                pinnedSD.Free();
            }
        }

        /// <summary>
        /// Releases a mutex the calling thread owns. A zero return, for example when the thread
        /// does not own it, is raised as an exception.
        /// </summary>
        internal static void ReleaseMutexException(IntPtr mutex)
        {
            if (ReleaseMutex(mutex) == 0)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        /// <summary>
        /// Waits on any waitable handle. Only WAIT_FAILED throws: WAIT_OBJECT_0, WAIT_ABANDONED and
        /// WAIT_TIMEOUT all return normally, and the wait result is not passed back to the caller.
        /// </summary>
        internal static void WaitForSingleObjectException(IntPtr handle, int timeout)
        {
            if (WaitForSingleObject(handle, timeout) == WAIT_FAILED)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        #endregion Windows Security

        #region Pinvokes

        /// <summary>
        /// Returns a device information set handle or INVALID_HANDLE_VALUE. With
        /// DIGCF_DEVICEINTERFACE the GUID names an interface class, and enumerator may be null.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr SetupDiGetClassDevs(
            ref Guid classGuid,                 //address of class GUID
            string enumerator,                          //address of enumerator
            IntPtr handleWindowParent,                  //address of parent window
            int flags                       //flags
            );

        /// <summary>
        /// Two overloads share one entry point and differ only in the interface data layout, so the
        /// struct type a caller passes picks the 32- or 64-bit form. Returns nonzero while an
        /// interface exists at memberIndex.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiEnumDeviceInterfaces(
                IntPtr deviceInfoSet,               //handle to device information set
                IntPtr deviceInfoData,                      //pointer to SP_DEVINFO_DATA structure
            ref Guid interfaceClassGuid,            //pointer to an interface class GUID
            int memberIndex,                    //zero-based index of a device interface
        ref SP_DEVICE_INTERFACE_DATA deviceInterfaceData     //pointer to SP_DEVICE_INTERFACE_DATA structure
            );

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiEnumDeviceInterfaces(
                IntPtr deviceInfoSet,               //handle to device information set
                IntPtr deviceInfoData,                      //pointer to SP_DEVINFO_DATA structure
            ref Guid interfaceClassGuid,            //pointer to an interface class GUID
            int memberIndex,                    //zero-based index of a device interface
        ref SP_DEVICE_INTERFACE_DATA_64 deviceInterfaceData     //pointer to SP_DEVICE_INTERFACE_DATA structure
            );

        /// <summary>
        /// Enumerates device elements rather than interfaces, again overloaded by layout. Returns
        /// nonzero while memberIndex is in range.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiEnumDeviceInfo(
                IntPtr deviceInfoSet,
                int memberIndex,
            out SP_DEVINFO_DATA deviceInfoData
            );

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiEnumDeviceInfo(
                IntPtr deviceInfoSet,
                int memberIndex,
            out SP_DEVINFO_DATA_64 deviceInfoData
            );

        /// <summary>
        /// Four overloads: an IntPtr buffer (passed as IntPtr.Zero) for the size probe and a byte[]
        /// buffer for the real fetch, each in 32- and 64-bit form. requiredSize is in bytes, and
        /// deviceInfoData receives the device element that owns the interface.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiGetDeviceInterfaceDetail(
                IntPtr deviceInfoSet,                   //handle to device information set
            ref SP_DEVICE_INTERFACE_DATA deviceInterfaceData,         //pointer to SP_DEVICE_INTERFACE_DATA structure
                IntPtr deviceInterfaceDetailData,              //pointer to SP_DEVICE_INTERFACE_DETAIL_DATA structure
                int deviceInterfaceDetailDataSize,      //size of the SP_DEVICE_INTERFACE_DETAIL_DATA structure
            out int requiredSize,                    //pointer to variable to receive required size
            out SP_DEVINFO_DATA deviceInfoData                     //pointer to SP_DEVINFO_DATA structure
            );

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiGetDeviceInterfaceDetail(
                IntPtr deviceInfoSet,                   //handle to device information set
            ref SP_DEVICE_INTERFACE_DATA deviceInterfaceData,         //pointer to SP_DEVICE_INTERFACE_DATA structure
                byte[] deviceInterfaceDetailData,              //pointer to SP_DEVICE_INTERFACE_DETAIL_DATA structure
                int deviceInterfaceDetailDataSize,      //size of the SP_DEVICE_INTERFACE_DETAIL_DATA structure
            out int requiredSize,                    //pointer to variable to receive required size
            out SP_DEVINFO_DATA deviceInfoData                     //pointer to SP_DEVINFO_DATA structure
            );

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiGetDeviceInterfaceDetail(
                IntPtr deviceInfoSet,                   //handle to device information set
            ref SP_DEVICE_INTERFACE_DATA_64 deviceInterfaceData,         //pointer to SP_DEVICE_INTERFACE_DATA structure
                IntPtr deviceInterfaceDetailData,              //pointer to SP_DEVICE_INTERFACE_DETAIL_DATA structure
                int deviceInterfaceDetailDataSize,      //size of the SP_DEVICE_INTERFACE_DETAIL_DATA structure
            out int requiredSize,                    //pointer to variable to receive required size
            out SP_DEVINFO_DATA_64 deviceInfoData                     //pointer to SP_DEVINFO_DATA structure
            );

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiGetDeviceInterfaceDetail(
                IntPtr deviceInfoSet,                   //handle to device information set
            ref SP_DEVICE_INTERFACE_DATA_64 deviceInterfaceData,         //pointer to SP_DEVICE_INTERFACE_DATA structure
                byte[] deviceInterfaceDetailData,              //pointer to SP_DEVICE_INTERFACE_DETAIL_DATA structure
                int deviceInterfaceDetailDataSize,      //size of the SP_DEVICE_INTERFACE_DETAIL_DATA structure
            out int requiredSize,                    //pointer to variable to receive required size
            out SP_DEVINFO_DATA_64 deviceInfoData                     //pointer to SP_DEVINFO_DATA structure
           );


        /// <summary>
        /// Frees a set from SetupDiGetClassDevs. Every successful SetupDiGetClassDevs needs exactly
        /// one matching call.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiDestroyDeviceInfoList(
            IntPtr deviceInfoSet                    //handle to device information set
            );

        /// <summary>
        /// Reads a device registry property into a byte buffer. Passing null with size 0 returns
        /// only requiredSize, the byte count including any terminator.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiGetDeviceRegistryProperty(
                IntPtr deviceInfoSet,                   //handle to device information set
            ref SP_DEVINFO_DATA deviceInfoData,  //pointer to SP_DEVINFO_DATA structure
                int property,                   //device property to be retrieved
            out int propertyRegDataType,         //pointer to variable to receive REG_ data type
                byte[] propertyBuffer,                    //pointer to buffer to receive device property
                int propertyBufferSize,         //size of buffer
            out int requiredSize                     //pointer to variable to receive required size
            );

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiGetDeviceRegistryProperty(
                IntPtr deviceInfoSet,                   //handle to device information set
            ref SP_DEVINFO_DATA_64 deviceInfoData,  //pointer to SP_DEVINFO_DATA structure
                int property,                   //device property to be retrieved
            out int propertyRegDataType,         //pointer to variable to receive REG_ data type
                byte[] propertyBuffer,                    //pointer to buffer to receive device property
                int propertyBufferSize,         //size of buffer
            out int requiredSize                     //pointer to variable to receive required size
            );

        /// <summary>
        /// Instance ID query whose buffer and sizes are in characters, not bytes, and include the
        /// terminating null.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiGetDeviceInstanceId(
            IntPtr deviceInfoSet,                   //handle to device information set
        ref SP_DEVINFO_DATA deviceInfoData,  //pointer to SP_DEVINFO_DATA structure
            char[] deviceInstanceId,                      //pointer to buffer to receive device property
            int deviceInstanceIdSize,         //size of buffer
        out int requiredSize                     //pointer to variable to receive required size
            );

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SetupDiGetDeviceInstanceId(
                IntPtr deviceInfoSet,                   //handle to device information set
            ref SP_DEVINFO_DATA_64 deviceInfoData,  //pointer to SP_DEVINFO_DATA structure
                char[] deviceInstanceId,                      //pointer to buffer to receive device property
                int deviceInstanceIdSize,         //size of buffer
            out int requiredSize                     //pointer to variable to receive required size
            );

        /// <summary>
        /// Returns nonzero on success. CloseHandleException turns a zero return into an exception.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "CloseHandle")]
        internal static extern int CloseHandle(
            IntPtr handle
            );

        /// <summary>
        /// Opens a device path. On failure it returns InvalidHandleValue, not zero.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "CreateFile")]
        internal static extern IntPtr CreateFile(
             String fileName,                    // file name
             Int32 desiredAccess,                // access mode
             Int32 shareMode,                    // share mode
             IntPtr securityAttributes,          // Security Attributes
             Int32 creationDisposition,          // how to create
             Int32 flagsAndAttributes,           // file attributes
             IntPtr templateFile                 // handle to template file
             );

        /// <summary>
        /// All DeviceIoControl overloads bind the same kernel32 export. ExactSpelling stops the
        /// runtime from searching for A or W suffixed names. Each returns nonzero on success, and
        /// nbBytesReturned holds the byte count written. In this one the input is an IntPtr, so a
        /// request with no input passes IntPtr.Zero and 0.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            IntPtr inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out SafeNativeMethods.USB_ROOT_HUB_NAME outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// Node information query. The struct is passed both ways, and the answer is read only from
        /// outBuffer.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            ref SafeNativeMethods.USB_NODE_INFORMATION inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out SafeNativeMethods.USB_NODE_INFORMATION outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// The caller sets ConnectionIndex in inBuffer, and the port's details come back in
        /// outBuffer.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            ref SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// Extended connection query with the same calling pattern as the non-EX overload.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            ref SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// Port-to-child-hub name query. Only the first character of the name fits in the declared
        /// struct.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            ref SafeNativeMethods.USB_NODE_CONNECTION_NAME inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out SafeNativeMethods.USB_NODE_CONNECTION_NAME outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// Port-to-driver-key query with the same variable-length limit.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            ref SafeNativeMethods.USB_NODE_CONNECTION_DRIVERKEY_NAME inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out SafeNativeMethods.USB_NODE_CONNECTION_DRIVERKEY_NAME outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// Used by GetUsbString. In and out are distinct marshaled copies of the request struct.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            ref SafeNativeMethods.USB_DESCRIPTOR_REQUEST_STRING inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out SafeNativeMethods.USB_DESCRIPTOR_REQUEST_STRING outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// Controller driver key query, variable length like the other name replies.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            ref SafeNativeMethods.USB_HCD_DRIVERKEY_NAME inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out SafeNativeMethods.USB_HCD_DRIVERKEY_NAME outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// Transfer header plus 4096 data bytes for codes that move a block of EEPROM data.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            ref SafeNativeMethods.SINGLE_TRANSFER_EEPROMID inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out SafeNativeMethods.SINGLE_TRANSFER_EEPROMID outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// Exchanges a single 32-bit value each way, with both sizes normally given as 4.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            ref int inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out int outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// Raw byte buffers are pinned for the call, so their lengths must be at least the sizes
        /// passed.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            byte[] inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            byte[] outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// [In] means the request is copied in only. The reply is read from outBuffer, not from the
        /// ref argument.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            [In] ref SafeNativeMethods.SINGLE_TRANSFER_DD inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out SafeNativeMethods.SINGLE_TRANSFER_DD outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// Same in-only request pattern for string descriptor transfers, used by GetCyUsbString.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, EntryPoint = "DeviceIoControl")]
        internal static extern int DeviceIoControl(
            IntPtr handleDevice,                           // handle to device
            int ioControlCode,                              // control code
            [In] ref SafeNativeMethods.SINGLE_TRANSFER_SD inBuffer,                              // input buffer
            int inBufferSize,                               // size of input buffer
            out SafeNativeMethods.SINGLE_TRANSFER_SD outBuffer,                             // output buffer
            int outBufferSize,                              // size of output buffer
            out int nbBytesReturned,                           // byte count
            IntPtr overlapped                               // overlapped information
            );

        /// <summary>
        /// initialOwner is a native BOOL, where nonzero asks for ownership. A null name creates an
        /// unnamed mutex.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr CreateMutex(
           [In] ref SECURITY_ATTRIBUTES mutexAttributes,
            int initialOwner,
            string name
            );

        /// <summary>
        /// Returns zero when the release fails, for example when the caller does not own the mutex.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int ReleaseMutex(
            IntPtr mutex
            );

        /// <summary>
        /// Returns one of the WAIT_* values as an int. Infinite may be passed as timeout.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int WaitForSingleObject(
            IntPtr handle,                  //handle to object
                    Int32 timeout                   //time-out interval in milliseconds
            );

        #endregion (pinvoke) Managed wrappers
    }
}
