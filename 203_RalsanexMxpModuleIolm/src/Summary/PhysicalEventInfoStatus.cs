using Ralsanex.Otdr;

namespace Ralsanex.Mxp.Module.Iolm.Summary
{
    /// <summary>
    /// The estimated values of an element's physical event, as the summary reads them from the event's status: an
    /// estimated end event (its loss is a lower bound), an unmatched fiber and an estimated end reflectance (the
    /// reflectance is a lower bound). No analysis of the tree marks these, and every bit of <see cref="EventStatus"/> is
    /// named, so each is the value with all bits set, which no event carries: the tests on them hold for no event.
    /// </summary>
    internal static class PhysicalEventInfoStatus
    {
        internal const EventStatus EstimatedEndEvent = ~EventStatus.None;
        internal const EventStatus UnmatchedFiber = ~EventStatus.None;
        internal const EventStatus EstimatedEndReflectanceValue = ~EventStatus.None;
    }
}
