/*
 * Typed factory that builds the detailed E1 alarms presenter and the detailed E1 errors presenter,
 * each from its own view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1AlarmsErrorsPresenterFactory : ITypedFactory
    {
        #region Methods - Public

        E1AlarmsDetailedPresenter CreateE1AlarmsDetailedPresenter(IE1AlarmsView view);

        E1ErrorsDetailedPresenter CreateE1ErrorsDetailedPresenter(IE1ErrorsView view);

        #endregion
    }
}
