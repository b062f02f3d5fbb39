using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// Enumeration of Test-Network-Config
    /// </summary>
    [Guid("B79C00C5-1B51-4565-8757-FD8903588BA7")]
    public enum ENetworkConfig
    {
        /// <summary>
        /// No Network-Config
        /// </summary>
        TestNetworkConfigNone = 0,

        /// <summary>
        /// Ethernet Network-Type
        /// </summary>
        TestNetworkConfigEthernet = 1,

        /// <summary>
        /// IP Network-Type
        /// </summary>
        TestNetworkConfigIp = 2,

        /// <summary>
        /// FibreChannel Network-Type
        /// </summary>
        TestNetworkConfigFibreChannel = 3
    }
}
