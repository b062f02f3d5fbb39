/*
 * Factory contract that builds the detailed E3 alarms presenter and the detailed E3 errors
 * presenter, each for the sub-view passed in.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3AlarmsErrorsPresenterFactory : ITypedFactory
    {
        E3AlarmsDetailedPresenter CreateE3AlarmsDetailedPresenter(IE3AlarmsView view);

        E3ErrorsDetailedPresenter CreateE3ErrorsDetailedPresenter(IE3ErrorsView view);
    }
}
