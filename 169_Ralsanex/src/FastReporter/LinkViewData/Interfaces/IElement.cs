/*
 * Element contract over a LinkElement, adding to the base element data the original link element,
 * a nested IElement and a settable group element.
 */
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.FastReporter.LinkViewData.Interfaces
{
    public interface IElement : IBaseElement
    {
        LinkElement OriginalLinkElement { get; }

        IElement Element { get; }

        LinkElement GroupElement { get; set; }
    }
}
