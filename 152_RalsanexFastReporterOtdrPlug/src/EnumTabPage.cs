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

    internal static class EnumTabPageExtensions
    {
        /// <summary>
        /// The TabPageId of the page.
        /// </summary>
        internal static string ToNameString(this EnumTabPage tabPage)
        {
            var field = typeof(EnumTabPage).GetField(tabPage.ToString());
            var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : tabPage.ToString();
        }
    }
}
