using System;

namespace Ralsanex.TestFlow.Utility.Network
{
    /// <summary>
    /// Flags of GetAdaptersAddresses (iphlpapi).
    /// </summary>
    [Flags]
    internal enum AdapterAddressFlags
    {
        None = 0,
        SkipUnicast = 0x0001,
        SkipAnycast = 0x0002,
        SkipMulticast = 0x0004,
        SkipDnsServer = 0x0008,
        IncludePrefix = 0x0010,
        SkipFriendlyName = 0x0020,
        IncludeGateways = 0x0080
    }
}
