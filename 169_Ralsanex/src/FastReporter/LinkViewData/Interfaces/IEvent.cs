/*
 * Event contract over a PhysicalEvent, adding to the base element data the original event, a
 * settable group event and a nested IEvent.
 */
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.LinkViewData.Interfaces
{
    public interface IEvent : IBaseElement
    {
        PhysicalEvent OriginalLinkElement { get; }

        PhysicalEvent GroupElement { get; set; }

        IEvent Element { get; }
    }
}
