/*
 * Lists application types as ints 0 to 17 with no gaps or duplicates. None is 5 rather than 0, so
 * a default-initialized value is FrameAnalyzer, not None. Code that needs no application must
 * assign ApplicationTypeNone explicitly.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("B9623719-6BE4-4F84-9A4F-CA3ABE73264D")]
    public enum EApplicationType
    {
        ApplicationTypeFrameAnalyzer = 0,
        ApplicationTypeBert = 1,
        ApplicationTypeRFC2544 = 2,
        ApplicationTypeSmartLoopback = 3,
        ApplicationTypeTcpThroughput = 4,
        ApplicationTypeNone = 5,
        ApplicationTypeTools = 6,
        ApplicationTypeCableTest = 7,
        ApplicationTypeEthernetThroughmode = 8,
        ApplicationTypeSat = 9,
        ApplicationTypeEsaInitiator = 10,
        ApplicationTypeLbmInitiator = 11,
        ApplicationTypeIpIsuInitiatorClose = 12,
        ApplicationTypeOpticalCutThrough = 13,
        ApplicationTypeMplsPing = 14,
        ApplicationTypeMplsOnTop = 15,
        ApplicationTypeFttx = 16,
        ApplicationTypeOltNano = 17
    }
}
