using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("2D6DB973-60D6-48C7-86EB-A7296B51B366")]
    public enum EIpOverheadEcn
    {
        /// <summary>
        /// Enum positions follow the two-bit ECN field: Not-ECT is 0, ECT(1) is 1, ECT(0) is 2, and
        /// CE is 3.
        /// </summary>
        IpOverheadEcnNotEct = 0,
        IpOverheadEcnEct1 = 1,
        IpOverheadEcnEct0 = 2,
        IpOverheadEcnCe = 3
    }
}
