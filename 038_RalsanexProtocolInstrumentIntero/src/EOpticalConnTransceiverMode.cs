/*
 * Optical transceiver mode: SonetSdh (0), 10G LAN (1) or 10G WAN (2).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("D6CB2CAD-0C69-4141-9651-D8D3E553BF25")]
    public enum EOpticalConnTransceiverMode
    {
        OptConnTransceiverModeSonetSdh = 0,

        OptConnTransceiverMode10GLan = 1,

        OptConnTransceiverMode10GWan = 2
    }
}
