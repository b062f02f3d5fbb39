/*
 * View contract for the E1 dual-receive zoom-in page. It adds a title text item for each port,
 * followed by that port's alarm and error sub-views, on top of the general alarm/error view.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IE1DualRxAlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        ITextViewItem Port1Title { get; }

        IE1AlarmsView E1AlarmsViewP1 { get; }

        IE1ErrorsView E1ErrorsViewP1 { get; }

        ITextViewItem Port2Title { get; }

        IE1AlarmsView E1AlarmsViewP2 { get; }

        IE1ErrorsView E1ErrorsViewP2 { get; }
    }
}
