/*
 * Lists flow-control choices as ints 0 to 4, with None at 0. An unset field therefore means None,
 * and Auto (4) must be assigned explicitly.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("E71F76FE-79D1-449B-9392-FD5E2B839959")]
    public enum EAdvertisedFlowControl
    {
        AdvertisedFlowControlNone = 0,
        AdvertisedFlowControlAsymmetrical = 1,
        AdvertisedFlowControlSymmetrical = 2,
        AdvertisedFlowControlSymAndAsym = 3,
        AdvertisedFlowControlAuto = 4
    }
}
