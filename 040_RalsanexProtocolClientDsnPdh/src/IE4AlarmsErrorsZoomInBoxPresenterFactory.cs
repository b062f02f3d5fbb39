/*
 * Factory contract for the condensed E4 alarms and E4 errors presenters of the zoom-in box, each
 * created for the sub-view it is given.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4AlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
    {
        E4AlarmsCondensedPresenter CreateE4AlarmsCondensedPresenter(IE4AlarmsView view);

        E4ErrorsCondensedPresenter CreateE4ErrorsCondensedPresenter(IE4ErrorsView view);
    }
}
