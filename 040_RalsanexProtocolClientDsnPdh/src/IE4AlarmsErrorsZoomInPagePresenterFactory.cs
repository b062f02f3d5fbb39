/*
 * Factory contract for the zoom-in page that builds one E4AlarmsErrorsPresenter for a combined E4
 * alarms-errors view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4AlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
    {
        E4AlarmsErrorsPresenter CreateE4AlarmsErrorsPresenter(IE4AlarmsErrorsView view);
    }
}
