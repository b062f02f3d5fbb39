/*
 * Windows IP Helper entry points; two of them write into caller-owned byte buffers sized by their
 * length argument.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Ralsanex.TestFlow.Utility.Network
{
    public static class NativeMethods
    {
        [DllImport("iphlpapi.dll", SetLastError = true)]
        internal static extern unsafe int GetAdaptersAddresses(AddressFamily Family, AdapterAddressFlags Flags, IntPtr Reserved, byte* pAdapterAddresses, ref int pOutBufLen);

        /// <summary>
        /// Fills the passed MIB_IFROW in place; with SetLastError off, check the returned int for
        /// failure.
        /// </summary>
        [DllImport("iphlpapi")]
        public static extern int GetIfEntry(ref MIB_IFROW pIfRow);

        [DllImport("iphlpapi.dll", SetLastError = true)]
        internal static extern unsafe int GetInterfaceInfo(byte* pIfTable, out uint dwOutBufLen);
    }
}
