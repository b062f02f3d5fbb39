/*
 * Factory contract for the condensed E3 alarms and E3 errors presenters of the zoom-in box, each
 * created for the sub-view it is given.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3AlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
    {
        E3AlarmsCondensedPresenter CreateE3AlarmsCondensedPresenter(IE3AlarmsView view);

        E3ErrorsCondensedPresenter CreateE3ErrorsCondensedPresenter(IE3ErrorsView view);
    }
}
