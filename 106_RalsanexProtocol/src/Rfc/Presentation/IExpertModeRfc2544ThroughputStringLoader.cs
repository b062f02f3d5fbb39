/*
 * Declares captions for expert mode throughput thresholds and lookups for layer and throughput
 * unit strings. GetBandwidthUnitItem takes the BandwidthRateUnit enum brought in by the static
 * using of SuiConversion.
 */
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;


namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IExpertModeRfc2544ThroughputStringLoader : IStringLoader
    {
        string GlobalThreshold { get; }
        string VerdictThreshold { get; }
        string ThroughputGlobalThreshold { get; }
        string Layer { get; }

        string GetRFCLayerItem(string layerItem);
        string GetRFCThroughputUnitItem(string unitItem);
        string GetBandwidthUnitItem(BandwidthRateUnit bandwidthRateUnit);
    }
}
