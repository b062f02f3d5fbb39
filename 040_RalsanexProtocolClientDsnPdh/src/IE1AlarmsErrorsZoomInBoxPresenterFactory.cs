/*
 * Typed factory for the condensed E1 alarms and E1 errors presenters. It takes the same view types
 * as the detailed factory.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1AlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
    {
        #region Methods - Public

        E1AlarmsCondensedPresenter CreateE1AlarmsCondensedPresenter(IE1AlarmsView view);

        E1ErrorsCondensedPresenter CreateE1ErrorsCondensedPresenter(IE1ErrorsView view);

        #endregion
    }
}
