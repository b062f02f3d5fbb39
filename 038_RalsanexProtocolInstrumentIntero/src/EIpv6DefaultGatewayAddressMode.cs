/*
 * Whether the IPv6 default gateway is set statically (0, the default) or automatically (1);
 * restricted in the type library.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    #region Helper Classes

    [Guid("A84DE79C-968A-470D-BE51-C671AA667128")]
    [TypeLibType(TypeLibTypeFlags.FRestricted)]
    public enum EIpv6DefaultGatewayAddressMode
    {
        DefaultGatewayStatic = 0,

        DefaultGatewayAutomatic = 1
    }

    #endregion
}
