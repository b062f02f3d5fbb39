using System;
using System.Net;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Rapi
{
    /// <summary>How IRAPIDesktop.FindDevice waits for the device.</summary>
    enum RAPI_GETDEVICEOPCODE
    {
        RAPI_GETDEVICE_NONBLOCKING = 0,
        RAPI_GETDEVICE_BLOCKING = 1
    }

    /// <summary>IRAPIDevice.GetDeviceInfo: identity of the device.</summary>
    [StructLayout(LayoutKind.Sequential)]
    struct RAPI_DEVICEINFO
    {
        public Guid DeviceId;
        public int dwOsVersionMajor;
        public int dwOsVersionMinor;
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrName;
        [MarshalAs(UnmanagedType.BStr)]
        public string bstrPlatform;
    }

    /// <summary>
    /// IRAPIDevice.GetConnectionInfo: the two ends of the connection as native SOCKADDR_STORAGE
    /// blocks, read as IPEndPoint by ipaddr and hostIpaddr.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct RAPI_CONNECTIONINFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        private byte[] ipaddrStorage;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        private byte[] hostIpaddrStorage;
        public ConnectionType connectionType;

        public IPEndPoint ipaddr
        {
            get { return ToEndPoint(ipaddrStorage); }
        }

        public IPEndPoint hostIpaddr
        {
            get { return ToEndPoint(hostIpaddrStorage); }
        }

        // AF_INET (2): port at bytes 2-3, address at 4-7; AF_INET6 (23): port at 2-3, address at
        // 8-23. The port is in network byte order. Other families give null.
        private static IPEndPoint ToEndPoint(byte[] storage)
        {
            if (storage == null)
                return null;
            int family = storage[0] | (storage[1] << 8);
            int port = (storage[2] << 8) | storage[3];
            byte[] address;
            if (family == 2)
                address = new byte[4];
            else if (family == 23)
                address = new byte[16];
            else
                return null;
            Buffer.BlockCopy(storage, family == 2 ? 4 : 8, address, 0, address.Length);
            return new IPEndPoint(new IPAddress(address), port);
        }
    }

    /// <summary>IRAPISession.CeGetVersionEx: version of the device's operating system.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    struct CEOSVERSIONINFO
    {
        public int dwOSVersionInfoSize;
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
        public int dwPlatformId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szCSDVersion;

        /// <summary>Byte size of the native structure, the value dwOSVersionInfoSize must hold.</summary>
        public static int Size
        {
            get { return Marshal.SizeOf(typeof(CEOSVERSIONINFO)); }
        }
    }

    /// <summary>IRAPISession.CeCreateProcess: the process started on the device.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ProcessInformation
    {
        public IntPtr hProcess;
        public IntPtr hThread;
        public int dwProcessId;
        public int dwThreadId;
    }
}
