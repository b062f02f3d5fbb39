using Ralsanex.FastReporter.Otdr.Properties;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    /// OTDR threshold rows of the job validator's threshold grid by the names its Name column holds (the names the OTDR
    /// properties, 174, give the default thresholds): the span loss, the minimum fiber section length, the reflectance
    /// of the link's events and its optical return loss.
    /// </summary>
    internal static class OTDRPropertyItem
    {
        internal static string MaximumSpanLoss => Resource.SpanLoss;
        internal static string MinimumFiberSectionLength => Resource.MinimumFiberSectionLength;
        internal static string LinkSpanReflectance => Resource.ReflectanceThreshold;
        internal static string LinkAverageReflectance => Resource.SpanORL;
    }
}
