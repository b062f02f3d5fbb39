using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// The values match ELinkDiscovery exactly: 0 is evaluating, 1 is stable and 2 is unsatisfied.
    /// Conversions between the two rely on this.
    /// </summary>
    [Guid("F4F22D39-B0D2-4EB9-B0C4-F5B0BC9D2D2F")]
    public enum ELinkDiscoveryState
    {
        //
        // Summary:
        //     Linkdiscovery state is still evaluating
        LinkDiscoveryEvaluating = 0,
        //
        // Summary:
        //     Linkdiscovery state is stable
        LinkDiscoveryStable = 1,
        //
        // Summary:
        //     Linkdiscovery state is unsatisfied
        LinkDiscoveryUnsatisfied = 2
    }
}
