/*
 * Fault kinds for auto-negotiation; None is 0, so an unset or default value reads as no fault.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("7642F080-593E-4060-93F9-7D3730AEC1E4")]
    public enum EAutonegFaultType
    {
        AutonegFaultTypeNone = 0,

        AutonegFaultTypeOffline = 1,

        AutonegFaultTypeLinkFailure = 2,

        AutonegFaultTypeAutonegotiationError = 3
    }
}
