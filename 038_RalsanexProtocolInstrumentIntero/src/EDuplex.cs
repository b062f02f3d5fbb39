/*
 * Duplex setting: full is 0 and the default, half is 1, Auto is 2.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{                                          
    [Guid("7018FEDE-4B4D-4DAE-852A-225DC226BA19")]
    public enum EDuplex
    {
        DuplexFull = 0,
        DuplexHalf = 1,
        Auto = 2
    }
}
