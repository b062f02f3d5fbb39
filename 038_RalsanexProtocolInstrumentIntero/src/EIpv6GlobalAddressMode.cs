/*
 * IPv6 global address mode: static (0), stateless autoconfiguration (1) or none (2), so the
 * default is static, not none.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    #region Helper Classes

    [Guid("2009283E-1EA1-48E7-96FB-4C77A1BDD0B9")]
    [TypeLibType(TypeLibTypeFlags.FRestricted)]
    public enum EIpv6GlobalAddressMode
    {
        GlobalStatic = 0,

        GlobalStatelessAutoconfiguration = 1,

        GlobalNone = 2
    }

    #endregion
}
