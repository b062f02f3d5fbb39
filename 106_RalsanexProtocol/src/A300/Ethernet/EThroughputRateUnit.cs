/*
 * Defines four enums of throughput rate units, each member tagged with a String attribute key; the
 * same keys recur across sets, and Mbps and Percent lead every set.
 */
using System;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public enum ThroughputBaseRateUnit
    {
        [String(@"StringBandwidthMbps")]
        Mbps,
        [String(@"StringThroughputFullLineRatePercent")]
        Percent,
    };

    public enum ThroughputBasePlusFburstRateUnit
    {
        [String(@"StringBandwidthMbps")]
        Mbps,
        [String(@"StringThroughputFullLineRatePercent")]
        Percent,
        [String(@"StringThroughputFps")]
        Fps,
    };

    public enum ThroughputBasePlusGbpsRateUnit
    {
        [String(@"StringBandwidthMbps")]
        Mbps,
        [String(@"StringThroughputFullLineRatePercent")]
        Percent,
        [String(@"GlobalAdvanceSettingGbpsLabel")]
        Gbps,
    };

    public enum ThroughputAllRateUnit // SW-7999: to merge ThroughputBaseRateUnit, ThroughputBasePlusFburstRateUnit & ThroughputBasePlusGbpsRateUnit
    {
        [String(@"StringBandwidthMbps")]
        Mbps,
        [String(@"StringThroughputFullLineRatePercent")]
        Percent,
        [String(@"StringThroughputFps")]
        Fps,
        /// <summary>
        /// Gbps has value 3 here but 2 in ThroughputBasePlusGbpsRateUnit, where Fps is absent, so
        /// an integer cast between them turns Gbps into Fps; only Mbps (0) and Percent (1) line up
        /// across all four enums.
        /// </summary>
        [String(@"GlobalAdvanceSettingGbpsLabel")]
        Gbps,
    };
}
