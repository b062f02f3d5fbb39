/*
 * Layout parameter provider whose only member is the zoom-in box layout parameter used for the E1
 * alarms and errors box.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// IE1AlarmsErrorsZoomInBoxLayoutParam
    ///與Dsn相關的zoomInBox layout仍與帶有e1字樣的測試有關
    /// </summary>
    public interface IE1AlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
    {
        #region Properties - Public

        IZoomInBoxLayoutParam E1ZoomInBoxLayoutParam { get; }
        #endregion
    }
}
