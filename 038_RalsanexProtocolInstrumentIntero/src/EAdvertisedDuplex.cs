/*
 * Lists duplex modes as COM-visible ints, with Full at 0, so a default-initialized field reads as
 * Full, not Auto.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("690E0C5C-221F-40FC-8F08-3AE4755ED67F")]
    public enum EAdvertisedDuplex
    {
        AdvertisedDuplexFull = 0,
        AdvertisedDuplexHalf = 1,
        AdvertisedDuplexAuto = 2
    }
}
