// Stand-in for the managed Wi-Fi wrapper's interface (namespace Wlan): the state of one wireless
// interface and its current connection, read through wlanapi.dll.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Wlan
{
    public partial class WlanClient
    {
    public class WlanInterface
    {
        private const int CurrentConnectionOpcode = 7;

        private readonly IntPtr clientHandle;
        private readonly NativeMethods.WlanInterfaceInfo info;

        internal WlanInterface(IntPtr clientHandle, NativeMethods.WlanInterfaceInfo info)
        {
            this.clientHandle = clientHandle;
            this.info = info;
        }

        public WlanInterfaceState InterfaceState
        {
            get { return info.isState; }
        }

        /// <summary>The attributes of the connection; throws <see cref="Win32Exception"/> when there is none.</summary>
        public WlanConnectionAttributes CurrentConnection
        {
            get
            {
                int dataSize;
                IntPtr data;
                int valueType;
                Guid guid = info.interfaceGuid;
                int result = NativeMethods.WlanQueryInterface(clientHandle, ref guid, CurrentConnectionOpcode, IntPtr.Zero, out dataSize, out data, out valueType);
                if (result != 0)
                {
                    throw new Win32Exception(result);
                }
                try
                {
                    return (WlanConnectionAttributes)Marshal.PtrToStructure(data, typeof(WlanConnectionAttributes));
                }
                finally
                {
                    NativeMethods.WlanFreeMemory(data);
                }
            }
        }
    }
    }

    /// <summary>States of a wireless interface (WLAN_INTERFACE_STATE).</summary>
    public enum WlanInterfaceState
    {
        NotReady = 0,
        Connected = 1,
        AdHocNetworkFormed = 2,
        Disconnecting = 3,
        Disconnected = 4,
        Associating = 5,
        Discovering = 6,
        Authenticating = 7
    }

    /// <summary>The association of a connection (WLAN_ASSOCIATION_ATTRIBUTES).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WlanAssociationAttributes
    {
        public uint ssidLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] ssid;
        public int dot11BssType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] dot11Bssid;
        public int dot11PhyType;
        public uint dot11PhyIndex;
        /// <summary>0 to 100.</summary>
        public uint wlanSignalQuality;
        public uint rxRate;
        public uint txRate;
    }

    /// <summary>A connection (WLAN_CONNECTION_ATTRIBUTES, up to its association).</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct WlanConnectionAttributes
    {
        public WlanInterfaceState isState;
        public int wlanConnectionMode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string profileName;
        public WlanAssociationAttributes wlanAssociationAttributes;
    }
}
