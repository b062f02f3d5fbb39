/*
 * Selects one of four pairs; each value is one less than its pair number, so Pair1 is 0.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("87100866-788A-40FA-AA51-282816CC9BBD")]
    public enum EPairId
    {        
        PairIdPair1 = 0,
        PairIdPair2 = 1,
        PairIdPair3 = 2,
        PairIdPair4 = 3
    }
}
