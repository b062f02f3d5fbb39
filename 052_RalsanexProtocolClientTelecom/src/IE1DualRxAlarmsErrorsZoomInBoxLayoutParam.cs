/*
 * Layout parameter that supplies the zoom-in box layout for the E1 dual-receive alarms and errors
 * box.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IE1DualRxAlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
    {
        IZoomInBoxLayoutParam E1DualRxZoomInBoxLayoutParam { get; }
    }
}
