/*
 * Adds to IStringLoader the Sdt time and count labels, TxRate and Utilization.
 * GetBandwidthUnitItem turns a BandwidthRateUnit, imported through the static SuiConversion using,
 * into text.
 */
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.Sdt.Presentation
{
    public interface ISdtStringLoader : IStringLoader
    {
        string SdtPassFailLabel { get; }
        string SdtThersholdLabel { get; }
        string SdtNoTrafficTimeLabel { get; }
        string SdtLongestTimeLabel { get; }
        string SdtShortestTimeLabel { get; }
        string SdtLastTimeLabel { get; }
        string SdtAverageTimeLabel { get; }
        string SdtTotalTimeLabel { get; }
        string SdtTimeLabel { get; }
        string SdtCountLabel { get; }
        /// <summary>
        /// SdtLongestTime is a member separate from SdtLongestTimeLabel.
        /// </summary>
        string SdtLongestTime { get; }
        string SdtTitle { get; }
        string TxRate { get; }
        string Utilization { get; }

        string GetBandwidthUnitItem(BandwidthRateUnit bandwidthRateUnit);
    }
}
