/*
 * Zoom-in view that is both an alarm-error view and application view content, and exposes the E1
 * alarms-errors page.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1AlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        #region Properties - Public

        IE1AlarmsErrorsView E1AlarmsErrorsView { get; }

        #endregion
    }
}
