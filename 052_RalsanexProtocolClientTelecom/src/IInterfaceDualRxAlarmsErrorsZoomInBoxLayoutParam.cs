/*
 * Layout parameter that supplies the zoom-in box layout for the interface dual-receive alarms and
 * errors box.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceDualRxAlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
    {
        IZoomInBoxLayoutParam InterfaceDualRxZoomInBoxLayoutParam { get; }
    }
}
