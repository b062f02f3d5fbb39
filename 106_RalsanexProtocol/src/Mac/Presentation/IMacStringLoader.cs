/*
 * Declares the MAC statistics captions: rate, utilization and bandwidth labels, MAC error counter
 * names, frame-type labels and totals. It also has lookups from a bandwidth unit or a pause time
 * unit to its text.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Mac.Presentation
{
    public interface IMacStringLoader : IStringLoader
    {
        string RxRate { get; }
        string Utilization { get; }
        string UtilizationTx { get; }
        string FrameRate { get; }
        string RXCount { get; }
        string PauseTime { get; }
        string FrameCount { get; }
        string RxColumnHeader { get; }

        string UnitLabel { get; }
        string Bandwidth { get; }
        string BandwidthTx { get; }
        string FCS { get; }
        string Alignment { get; }
        string Jabber { get; }
        string Runt { get; }
        string Oversize { get; }
        string Undersize { get; }
        string Collision { get; }
        string ExcessiveCollision { get; }
        string LateCollision { get; }
        string Errors { get; }
        string Count { get; }
        string Rate { get; }
        string TotalTxFrameCount { get; }
        string TotalRxFrameCount { get; }
        string TotalTx { get; }
        string TotalRx { get; }
        string RateUnit { get; }
        string Multicast { get; }
        string Broadcast { get; }
        string Unicast { get; }
        string NonUnicast { get; }
        string PauseLed { get; }
        string Unit { get; }
        string Percent { get; }
        /// <summary>
        /// The frame-size captions cover adjacent byte ranges with no gap: below 64, exactly 64, 65
        /// to 127, and so on through 1024 to 1518 and 1519 to the maximum. Listing them in order
        /// therefore shows a complete size distribution.
        /// </summary>
        string FramesLess64 { get; }
        string FramesEqual64 { get; }
        string Frames65to127 { get; }
        string Frames128to255 { get; }
        string Frames256to511 { get; }
        string Frames512to1023 { get; }
        string Frames1024to1518 { get; }
        string Frames1519toMax { get; }
        string Total { get; }
        string Maximum { get; }
        string PauseFrames { get; }
        string AbortFrames { get; }
        string TotalRXRate { get; }
        string Time { get; }

        /// <summary>
        /// The bandwidth unit lookup takes a SuiConversion enum, while GetPauseTimeUnitItem takes a
        /// string unit code.
        /// </summary>
        string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit);
        string GetPauseTimeUnitItem(string pauseTimeUnit);
    }
}
