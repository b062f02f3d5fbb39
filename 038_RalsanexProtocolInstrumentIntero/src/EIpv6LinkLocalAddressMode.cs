/*
 * IPv6 link-local address mode, static (0) or stateless autoconfiguration (1), restricted in the
 * exported type library.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    #region Helper Classes

    [Guid("A7653B48-1AC4-4A80-9D4C-11D0AD14A92D")]
    [TypeLibType(TypeLibTypeFlags.FRestricted)]
    public enum EIpv6LinkLocalAddressMode
    {
        LocalStatic = 0,

        LocalStatelessAutoconfiguration = 1
    }

    #endregion
}
