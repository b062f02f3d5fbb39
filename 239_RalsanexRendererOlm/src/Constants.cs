/*
 * Holds the overlay names for overview link and loop start/end markers and for link element
 * position and number overlays.
 */
namespace Ralsanex.Renderer.Olm
{
    public static class Constants
    {
        public const string OVERVIEW_LINKSTART_END_OVERLAY_NAME = "OverviewLinkStartEnd";
        public const string OVERVIEW_LOOPSTART_END_OVERLAY_NAME = "OverviewLoopStartEnd";
        public const string LINK_ELEMENT_POSITION_OVERLAY_NAME = "LinkElementPosition";
        public const string LINK_ELEMENT_NUMBER_OVERLAY_NAME = "LinkElementNumber";
    }
}
