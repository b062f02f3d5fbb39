/*
 * Factory contract that creates the app-control presenters for the E3 and E2 alarms-errors views,
 * with one creation method for each.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3E2AlarmsErrorsPresenterFactory : ITypedFactory
    {
        E3AlarmsErrorsPresenter CreateE3AlarmsErrorsAppControlPresenter(IE3AlarmsErrorsView view);

        E2AlarmsErrorsPresenter CreateE2AlarmsErrorsAppControlPresenter(IE2AlarmsErrorsView view);
    }
}
