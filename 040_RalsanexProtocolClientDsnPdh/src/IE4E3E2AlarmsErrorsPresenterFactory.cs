/*
 * Factory contract for the app-control presenters of three alarms-errors views, E4, E3 and E2. Its
 * E3 and E2 methods have the same names and signatures as those in
 * IE3E2AlarmsErrorsPresenterFactory.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4E3E2AlarmsErrorsPresenterFactory : ITypedFactory
    {
        E4AlarmsErrorsPresenter CreateE4AlarmsErrorsAppControlPresenter(IE4AlarmsErrorsView view);

        E3AlarmsErrorsPresenter CreateE3AlarmsErrorsAppControlPresenter(IE3AlarmsErrorsView view);

        E2AlarmsErrorsPresenter CreateE2AlarmsErrorsAppControlPresenter(IE2AlarmsErrorsView view);
    }
}
