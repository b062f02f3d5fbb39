/*
 * View side of bidirectional creation; its only member is the attached presenter.
 */
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.F200.UI.Presenter;

namespace Ralsanex.Otdr.F200.UI.View
{
    public interface ICreateBidirectionalView
    {
        ICreateBidirectionalPresenter Presenter { get; set; }
    }
}
