/*
 * Test framing modes numbered 0 to 6; 1 to 3 are unframed, layer-1 and layer-2 framed, and 4 to 6
 * repeat those three for Fibre Channel, each 3 above its plain form.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("E20BF917-0F8A-4269-A1A4-2A17A3B43F84")]
    public enum EFramingMode
    {
        TestFramingModeNone = 0,

        TestFramingModeUnframed = 1,

        TestFramingModeFramedLayer1 = 2,

        TestFramingModeFramedLayer2 = 3,

        TestFramingModeUnframedFibreChannel = 4,

        TestFramingModeFramedLayer1FibreChannel = 5,

        TestFramingModeFramedLayer2FibreChannel = 6
    }
}
