/*
 * IPv4 error kinds; the IP checksum error (0) is the only one.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("B2DD8D10-98A6-4ACD-8623-BF4F5073F7C7")]
    public enum EIpv4ErrorType
    {
        Ipv4ErrorTypeIpChecksum = 0
    }
}
