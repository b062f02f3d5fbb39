/*
 * Supplies the label strings for the through mode result screens: rates, utilization, error and
 * alarm counters, frame size buckets, port and direction titles, and report headings. Every
 * property is read-only. Two methods map a unit value to its string.
 */
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	public interface IThroughModeStringLoader : IStringLoader
	{
        string RxRate { get;  }
        string Utilization { get; }
        string UtilizationTx { get; }
        string FrameRate { get; }
        string RXCount { get; }
        string PauseTime { get; }
        string Bandwidth { get; }
        string BandwidthTx { get; }
        string FCS { get; }
        string Alignment { get; }
        string Jabber { get; }
        string JabberGiant { get; }
        string Runt { get; }
        string Oversize { get; }
        string Undersize { get; }
        string Collision { get; }
        string ExcessiveCollision { get; }
        string LateCollision { get; }
        string Errors { get; }
        string Alarms { get; }
        string Seconds { get; }
        string LocalFault { get; }
        string RemoteFault { get; }
        string BlockError { get; }
        string Count { get; }
        string Rate { get; }
        string RateUnit { get; }
        string Multicast { get; }
        string Broadcast { get; }
        string Unicast { get; }
        string NonUnicast { get; }
        string PauseLed { get;}
        string Unit { get;}
        string Percent { get; }
        /// <summary>
        /// The eight frame size labels cover adjoining ranges: below 64, exactly 64, then 65 to 127
        /// up to 1024 to 1518, and finally 1519 to the maximum. For example, a 100-byte frame
        /// belongs under the 65 to 127 label. All eight carry a Port1 suffix, and this interface
        /// has no Port2 set.
        /// </summary>
        string FramesLess64Port1 { get; }
        string FramesEqual64Port1 { get; }
        string Frames65to127Port1 { get; }
        string Frames128to255Port1 { get; }
        string Frames256to511Port1 { get; }
        string Frames512to1023Port1 { get; }
        string Frames1024to1518Port1 { get; }
        string Frames1519toMaxPort1 { get; }
        string Total { get; }
        string Maximum { get; }
        string PauseFrames { get; }
        string AbortFrames { get; }
        string FrameCount { get; }
        string TotalRXRate { get; }
        string LinkDown { get; }
        string Symbol { get;}
        string Current { get; }
        string Average { get; }
        string Minimum { get; }
        /// <summary>
        /// Titles come in port pairs. P1ToP2 and P2ToP1 name the two traffic directions. The Report
        /// variants are separate strings with the same pairing.
        /// </summary>
        string Port1Title { get; }
        string Port2Title { get; }
        string Port1CountTitle { get; }
        string Port2CountTitle { get; }
        string RXPowerLevel { get; }
        string Frequency { get; }
        string P1ToP2 { get; }
        string P2ToP1 { get; }
        string ReportP1ToP2 { get; }
        string ReportP2ToP1 { get; }
        string RxRateMbps { get; }
        string FrameRatefps { get; }
        string TotalTxFrameCount { get; }
        string TotalRxFrameCount { get; }
        string ResultIn { get; }

		/// <summary>
		/// Takes the unit as the BandwidthRateUnit enum, the same type the port 1 MAC loader can
		/// set.
		/// </summary>
		string GetBandwidthUnitItem(BandwidthRateUnit bandwidthRateUnit);
        /// <summary>
        /// Takes its unit as a plain string rather than an enum.
        /// </summary>
        string GetPauseTimeUnitItem(string pauseTimeUnit);
    }
}
