/*
 * Chooses what an element tooltip shows: the element's own data or its anomaly.
 */
namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public enum ElementTooltipDataMode
    {
        ElementData,
        Anomaly
    }
}
