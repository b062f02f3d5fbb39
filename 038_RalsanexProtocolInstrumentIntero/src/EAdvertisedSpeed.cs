/*
 * Lists advertised speeds as ints 0 to 4, and the zero default is 10Mbps, so Auto (4) must be set
 * explicitly.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("47797F99-C585-428B-993A-B8C70259DE08")]
    public enum EAdvertisedSpeed
    {
        AdvertisedSpeed10Mbps = 0,
        AdvertisedSpeed100Mbps = 1,
        AdvertisedSpeed1Gbps = 2,
        AdvertisedSpeed10Gbps = 3,
        AdvertisedSpeedAuto = 4
    }
}
