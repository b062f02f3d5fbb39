/*
 * Factory contract that builds the detailed E4 alarms presenter and the detailed E4 errors
 * presenter, each for the sub-view passed in.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4AlarmsErrorsPresenterFactory : ITypedFactory
    {
        E4AlarmsDetailedPresenter CreateE4AlarmsDetailedPresenter(IE4AlarmsView view);

        E4ErrorsDetailedPresenter CreateE4ErrorsDetailedPresenter(IE4ErrorsView view);
    }
}
