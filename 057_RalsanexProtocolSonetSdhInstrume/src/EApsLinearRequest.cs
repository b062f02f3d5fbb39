/*
 * Sixteen request codes from 0 to 15, listed in text order. Each suffix equals its value, so
 * (EApsLinearRequest)5 is ApsLinearRequest_5. Values outside 0 to 15 still cast but match no name.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("565EC232-AEE1-4597-9D75-D3FB8A39CB6F")]
    public enum EApsLinearRequest
    {
        ApsLinearRequest_0 = 0,
        ApsLinearRequest_1 = 1,
        ApsLinearRequest_10 = 10,
        ApsLinearRequest_11 = 11,
        ApsLinearRequest_12 = 12,
        ApsLinearRequest_13 = 13,
        ApsLinearRequest_14 = 14,
        ApsLinearRequest_15 = 15,
        ApsLinearRequest_2 = 2,
        ApsLinearRequest_3 = 3,
        ApsLinearRequest_4 = 4,
        ApsLinearRequest_5 = 5,
        ApsLinearRequest_6 = 6,
        ApsLinearRequest_7 = 7,
        ApsLinearRequest_8 = 8,
        ApsLinearRequest_9 = 9
    }
}
