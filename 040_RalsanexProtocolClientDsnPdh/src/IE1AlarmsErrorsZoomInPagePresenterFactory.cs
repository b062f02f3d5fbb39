/*
 * Typed factory that creates the E1 alarms-errors presenter for a whole IE1AlarmsErrorsView page.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1AlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
    {
        #region Methods - Public

        E1AlarmsErrorsPresenter CreateE1AlarmsErrorsPresenter(IE1AlarmsErrorsView view);

        #endregion
    }
}
