/*
 * Factory contract for the zoom-in page that builds one E3AlarmsErrorsPresenter for a combined E3
 * alarms-errors view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3AlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
    {
        E3AlarmsErrorsPresenter CreateE3AlarmsErrorsPresenter(IE3AlarmsErrorsView view);
    }
}
