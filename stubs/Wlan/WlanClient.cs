// Stand-in for the managed Wi-Fi wrapper's client (namespace Wlan): opens the WLAN service through
// wlanapi.dll and lists its interfaces with their state and current connection. Under Mono the calls
// reach the native stand-in stubs/native/wlanapi.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Wlan
{
    /// <summary>
    /// A client of the WLAN service; throws <see cref="Win32Exception"/> when the service can't be opened.
    /// </summary>
    public partial class WlanClient
    {
        private readonly IntPtr clientHandle;

        public WlanClient()
        {
            uint negotiatedVersion;
            int result = NativeMethods.WlanOpenHandle(2, IntPtr.Zero, out negotiatedVersion, out clientHandle);
            if (result != 0)
            {
                throw new Win32Exception(result);
            }
        }

        ~WlanClient()
        {
            NativeMethods.WlanCloseHandle(clientHandle, IntPtr.Zero);
        }

        /// <summary>The wireless interfaces the service knows, read anew at each call.</summary>
        public WlanInterface[] Interfaces
        {
            get
            {
                IntPtr list;
                int result = NativeMethods.WlanEnumInterfaces(clientHandle, IntPtr.Zero, out list);
                if (result != 0)
                {
                    throw new Win32Exception(result);
                }
                try
                {
                    int count = Marshal.ReadInt32(list);
                    WlanInterface[] interfaces = new WlanInterface[count];
                    int size = Marshal.SizeOf(typeof(NativeMethods.WlanInterfaceInfo));
                    for (int i = 0; i < count; i++)
                    {
                        NativeMethods.WlanInterfaceInfo info = (NativeMethods.WlanInterfaceInfo)Marshal.PtrToStructure(new IntPtr(list.ToInt64() + 8 + i * size), typeof(NativeMethods.WlanInterfaceInfo));
                        interfaces[i] = new WlanInterface(clientHandle, info);
                    }
                    return interfaces;
                }
                finally
                {
                    NativeMethods.WlanFreeMemory(list);
                }
            }
        }
    }
}
