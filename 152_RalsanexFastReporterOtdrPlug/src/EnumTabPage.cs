using System.ComponentModel;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// The result window tab pages the OTDR plug-in looks up; each one's description is the TabPageId its page
    /// returns.
    /// </summary>
    internal enum EnumTabPage
    {
        [Description("Otdr SummaryTabPage")]
        OtdrSummary,
        [Description("Otdr EventTabPage")]
        OtdrEvents,
        [Description("Otdr MarkersTabPage")]
        OtdrMarker,
        [Description("Otdr ThresholdTabPage")]
        OtdrThreshold,
        [Description("OtdrAxsElementTabPage")]
        OtdrAxsElement,
        [Description("OlmResultTable")]
        OlmResultTable,
        [Description("OLM ThresholdTabPage")]
        OlmThreshold
    }
}
