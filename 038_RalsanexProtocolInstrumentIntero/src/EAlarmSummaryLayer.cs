/*
 * Lists alarm summary layers as int codes. The first block names each layer, and the Port1/Port2
 * block below reuses several of those codes, so some numbers carry two names. No member is 0, so
 * default(EAlarmSummaryLayer) has no name and prints as 0.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("445DD779-9374-46EE-B5B3-533823F86E7B")]
    public enum EAlarmSummaryLayer
    {
        /// <summary>
        /// Numbering starts at 1. Codes 1 to 33 run without gaps, then jump to 45 to 47 for the
        /// Fibre Channel layers.
        /// </summary>
        AlarmSummaryLayerPhysLOS = 1,
        AlarmSummaryLayerPhysFreq = 2,
        AlarmSummaryLayerPatternBer = 3,
        AlarmSummaryLayerPatternLSS = 4,
        AlarmSummaryLayerPatternNoTraffic = 5,
        AlarmSummaryLayerHlpError = 6,
        AlarmSummaryLayerHlpIpTv = 7,
        AlarmSummaryLayerSectionRs = 8,
        AlarmSummaryLayerLineMs = 9,
        AlarmSummaryLayerHop = 10,
        AlarmSummaryLayerLop = 11,
        AlarmSummaryLayerTcm = 12,
        AlarmSummaryLayerVcat = 13,
        AlarmSummaryLayerGfp = 14,
        AlarmSummaryLayerLaps = 15,
        AlarmSummaryLayerDs1 = 16,
        AlarmSummaryLayerDs3 = 17,
        AlarmSummaryLayerE1 = 18,
        AlarmSummaryLayerE2 = 19,
        AlarmSummaryLayerE3 = 20,
        AlarmSummaryLayerE4 = 21,
        AlarmSummaryLayerOtu = 22,
        AlarmSummaryLayerOdu = 23,
        AlarmSummaryLayerOpu = 24,
        AlarmSummaryLayerLinkLoss = 25,
        AlarmSummaryLayerPhysicalErrors = 26,
        AlarmSummaryLayerWisSection = 27,
        AlarmSummaryLayerWisLine = 28,
        AlarmSummaryLayerWisPath = 29,
        AlarmSummaryLayerEthErrors = 30,
        AlarmSummaryLayerLcas = 31,
        AlarmSummaryLayerLinkFault = 32,
        AlarmSummaryLayerWisLink = 33,
        /// <summary>
        /// Code 45 is shared with FibreChannelLinkDownPort1 and 47 with FibreChannelErrorsPort1
        /// below, while 46 has no port-specific name.
        /// </summary>
        AlarmSummaryLayerFibreChannelLinkDown = 45,
        AlarmSummaryLayerFibreChannelLinkFault = 46,
        AlarmSummaryLayerFibreChannelErrors = 47,
        /// <summary>
        /// Each Port1 name equals the unported layer's code: PhysLOSPort1 and PhysLOS are both 1,
        /// so comparisons treat them as equal and Enum.ToString may return either name. Port2 gets
        /// its own code, 34 here, and Port2 codes run 34 to 44, then 48 and 49.
        /// </summary>
        AlarmSummaryLayerPhysLOSPort1 = 1,
        AlarmSummaryLayerPhysLOSPort2 = 34,
        AlarmSummaryLayerPhysFreqPort1 = 2,
        AlarmSummaryLayerPhysFreqPort2 = 35,
        AlarmSummaryLayerLinkLossPort1 = 25,
        AlarmSummaryLayerLinkLossPort2 = 36,
        AlarmSummaryLayerPatternBerPort1 = 3,
        AlarmSummaryLayerPatternBerPort2 = 37,
        AlarmSummaryLayerPatternLSSPort1 = 4,
        AlarmSummaryLayerPatternLSSPort2 = 38,
        AlarmSummaryLayerPatternNoTrafficPort1 = 5,
        AlarmSummaryLayerPatternNoTrafficPort2 = 39,
        AlarmSummaryLayerHlpErrorPort1 = 6,
        AlarmSummaryLayerHlpErrorPort2 = 40,
        AlarmSummaryLayerHlpIpTvPort1 = 7,
        AlarmSummaryLayerHlpIpTvPort2 = 41,
        AlarmSummaryLayerEthErrorsPort1 = 30,
        AlarmSummaryLayerEthErrorsPort2 = 42,
        /// <summary>
        /// The SDT entries have no unported twin, so 43 and 44 each carry a single name.
        /// </summary>
        AlarmSummaryLayerSdtErrorPort1 = 43,
        AlarmSummaryLayerSdtErrorPort2 = 44,
        AlarmSummaryLayerFibreChannelLinkDownPort1 = 45,
        AlarmSummaryLayerFibreChannelLinkDownPort2 = 48,
        AlarmSummaryLayerFibreChannelErrorsPort1 = 47,
        AlarmSummaryLayerFibreChannelErrorsPort2 = 49,
        /// <summary>
        /// Tuning, 50, is the highest code, one past FibreChannelErrorsPort2 at 49.
        /// </summary>
        AlarmSummaryLayerTuning = 50
    }
}
