/*
 * View contract for the E1 dual-receive zoom-in box. It exposes the alarm and error sub-views for
 * each port and the zoom box control itself.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IE1DualRxAlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        IE1AlarmsView E1AlarmsP1View { get; }

        IE1ErrorsView E1ErrorsP1View { get; }

        IE1AlarmsView E1AlarmsP2View { get; }

        IE1ErrorsView E1ErrorsP2View { get; }

        IZoomInBox E1DualRxZoomBox { get; }
    }
}
