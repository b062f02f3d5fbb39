/*
 * IP version selector, V4 0 and V6 1; FRestricted marks it restricted in the type library.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("8F46E070-2935-48E0-9DD6-433C4ABB6C08")]
    [TypeLibType(TypeLibTypeFlags.FRestricted)]
    public enum EIpVersion
    {
        IpVersionV4 = 0,

        IpVersionV6 = 1
    }
}
