/*
 * Lists the standards by fixed number. From 2 to 11 each even value is an Ism variant and the next
 * odd value is its Oosm pair, while 0 stays unnamed.
 */
#pragma warning disable 1591

namespace Ralsanex.Protocol.Instrument.Interop.PathConstants
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("F8B0F0DA-7FE9-4C04-ACFF-D16B925208D6")]
    public enum EEpmsStandard
    {
        EpmsStandardG821 = 1,
        EpmsStandardG826Ism = 2,
        EpmsStandardG826Oosm = 3,
        EpmsStandardG828Ism = 4,
        EpmsStandardG828Oosm = 5,
        EpmsStandardG829Ism = 6,
        EpmsStandardG829Oosm = 7,
        EpmsStandardM2100Ism = 8,
        EpmsStandardM2100Oosm = 9,
        EpmsStandardM2101Ism = 10,
        EpmsStandardM2101Oosm = 11,
    }
}
