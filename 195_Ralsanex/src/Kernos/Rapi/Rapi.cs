/*
 * Declares COM interfaces for reaching remote devices from the desktop: the desktop object finds
 * or enumerates devices and registers a sink, each device reports status and info and opens
 * sessions, and the enumerator walks devices one at a time.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Rapi
{
    [ComImport]
    [Guid("DCBEB807-14D0-4CBD-926C-B991F4FD1B91")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IRAPIDesktop
    {
        void FindDevice([In] ref Guid pDeviceID, RAPI_GETDEVICEOPCODE opFlags, out IRAPIDevice ppIDevice);
        IRAPIEnumDevices EnumDevices();
        /// <summary>
        /// The context from Advise is the cookie UnAdvise takes to remove that sink.
        /// </summary>
        void Advise(IRAPISink pISink, out uint pdwContext);
        void UnAdvise(uint dwContext);
    }

    [ComImport]
    [Guid("8A0F1632-3905-4ca4-AEA4-7E094ECBB9A7"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IRAPIDevice
    {
        DeviceStatus GetConnectStat();
        void GetDeviceInfo(out RAPI_DEVICEINFO pDevInfo);
        void GetConnectionInfo(out RAPI_CONNECTIONINFO pConnInfo);
        IRAPISession CreateSession();
    }

    [ComImport]
    [Guid("357A557C-B03F-4240-90D8-C6C71C659BF1"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IRAPIEnumDevices
    {
        /// <summary>
        /// PreserveSig returns the HRESULT instead of throwing, so the end of enumeration comes
        /// back as a code the caller checks.
        /// </summary>
        [PreserveSig]
        int Next(out IRAPIDevice device);
        void Reset();
        void Skip(uint cElt);
        IRAPIEnumDevices Clone();
        int GetCount();
    }

    public enum ConnectionType
    {
        Usb = 0,
        IR,
        Serial,
        Network
    }

    public enum DeviceStatus
    {
        Disconnected = 0,
        Connected = 1
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    struct CEWIN32_FIND_DATA
    {
        public FileAttributes dwFileAttributes;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
        /// <summary>
        /// File size is split in two halves: high 1 and low 0 give 4294967296 bytes.
        /// </summary>
        public uint nFileSizeHigh;
        public uint nFileSizeLow;
        public uint dwOID;
        /// <summary>
        /// Fixed inline buffer of 260 UTF-16 characters, matching CharSet.Unicode.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string cFileName;
    }
}
