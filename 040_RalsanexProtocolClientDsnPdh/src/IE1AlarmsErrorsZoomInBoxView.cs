/*
 * Zoom-in box view made of the E1 alarms and E1 errors subviews and the IZoomInBox named
 * E1ZoomBox.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1AlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        #region Properties Public

        IE1AlarmsView E1AlarmsView { get; }

        IE1ErrorsView E1ErrorsView { get; }
        
        IZoomInBox E1ZoomBox { get; }

        #endregion
    }
}
