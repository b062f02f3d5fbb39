/*
 * Optical framing type, Framed (0, the default) or Unframed (1).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("EE430F60-DDCD-11DE-ACD9-0002A5D5C51B")]
    public enum EOpticalConnFramingType
    {
        Framed = 0,
        Unframed = 1
    }
}
