/*
 * Layer identifiers covering every value from 1 to 0x17 (23) with no gaps and no member at zero. A
 * default-initialized variable of this type therefore holds 0, which matches no name.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("E5C62ED0-69DC-41FA-839B-16B2D08F781C")]
    public enum EAlarmSummaryLayer
    {
        /// <summary>
        /// The lines follow neither numeric order nor one number base. Only the numbers reach COM,
        /// so reordering lines changes nothing, but renumbering a member breaks the match with the
        /// COM side.
        /// </summary>
        AlarmSummaryLayerDs1 = 13,
        AlarmSummaryLayerDs3 = 14,
        AlarmSummaryLayerE1 = 15,
        AlarmSummaryLayerE2 = 0x10,
        AlarmSummaryLayerE3 = 0x11,
        AlarmSummaryLayerE4 = 0x12,
        AlarmSummaryLayerGfp = 11,
        AlarmSummaryLayerHop = 7,
        AlarmSummaryLayerLaps = 12,
        AlarmSummaryLayerLinkLoss = 0x16,
        AlarmSummaryLayerLineMs = 6,
        AlarmSummaryLayerLop = 8,
        AlarmSummaryLayerOdu = 20,
        AlarmSummaryLayerOpu = 0x15,
        AlarmSummaryLayerOtu = 0x13,
        AlarmSummaryLayerPatternBer = 3,
        AlarmSummaryLayerPatternLSS = 4,
        AlarmSummaryLayerPhysFreq = 2,
        AlarmSummaryLayerPhysicalErrors = 0x17,
        AlarmSummaryLayerPhysLOS = 1,
        AlarmSummaryLayerSectionRs = 5,
        AlarmSummaryLayerTcm = 9,
        AlarmSummaryLayerVcat = 10
    }
}
