/*
 * Picks the data link layer type, Ethernet II (0, the default) or LLC/SNAP (1), for COM callers.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("B87AA410-DE58-4681-B153-066E901873B5")]
    public enum EDataLinkLayerType
    {
        DataLinkLayerTypeEthernetII = 0,

        DataLinkLayerTypeLlcSnap = 1
    }
}
