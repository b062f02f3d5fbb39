/*
 * Factory for the detailed E1 alarm and error presenters on the dual-receive zoom-in page,
 * matching the condensed-box factory method for method. As there, the P1 and P2 methods have
 * identical signatures, so the port is chosen only by which method is called.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IE1DualRxAlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
    {
        E1AlarmsDetailedPresenter CreateE1AlarmsDetailedPresenterP1(IE1AlarmsView view, IE1AlarmsModelProvider modelProvider);

        E1ErrorsDetailedPresenter CreateE1ErrorsDetailedPresenterP1(IE1ErrorsView view, IE1ErrorsModelProvider modelProvider);

        E1AlarmsDetailedPresenter CreateE1AlarmsDetailedPresenterP2(IE1AlarmsView view, IE1AlarmsModelProvider modelProvider);

        E1ErrorsDetailedPresenter CreateE1ErrorsDetailedPresenterP2(IE1ErrorsView view, IE1ErrorsModelProvider modelProvider);
    }
}
