/*
 * OUI choice for IEEE 802.3 SNAP headers: RFC 1042 (0), 802.1h (1) or a user-defined value (2).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("CD08F4E3-8A40-4C12-B57C-648A653B81C9")]
    public enum EIeee8023SnapOuiType
    {
        Ieee8023SnapOuiTypeRfc1042 = 0,

        Ieee8023SnapOuiType8021h = 1,

        Ieee8023SnapOuiTypeUserDefined = 2
    }
}
