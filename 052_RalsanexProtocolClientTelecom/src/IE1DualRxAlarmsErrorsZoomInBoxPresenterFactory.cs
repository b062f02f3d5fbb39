/*
 * Factory for the condensed E1 alarm and error presenters shown in the dual-receive zoom-in box,
 * with one method for each port and kind.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IE1DualRxAlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
    {
        /// <summary>
        /// The P1 and P2 methods have identical signatures, so the port is chosen only by which
        /// method is called, and swapping the two ports' views or providers compiles without error.
        /// </summary>
        E1AlarmsCondensedPresenter CreateE1AlarmsCondensedPresenterP1(IE1AlarmsView view, IE1AlarmsModelProvider modelProvider);

        E1ErrorsCondensedPresenter CreateE1ErrorsCondensedPresenterP1(IE1ErrorsView view, IE1ErrorsModelProvider modelProvider);

        E1AlarmsCondensedPresenter CreateE1AlarmsCondensedPresenterP2(IE1AlarmsView view, IE1AlarmsModelProvider modelProvider);

        E1ErrorsCondensedPresenter CreateE1ErrorsCondensedPresenterP2(IE1ErrorsView view, IE1ErrorsModelProvider modelProvider);
    }
}
