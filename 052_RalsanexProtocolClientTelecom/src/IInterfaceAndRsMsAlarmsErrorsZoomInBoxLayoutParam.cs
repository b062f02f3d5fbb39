/*
 * Layout parameter that supplies the zoom-in box layout for the combined interface and RsMs alarms
 * and errors box.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
    {
        IZoomInBoxLayoutParam InterfaceAndRsMsZoomInBoxLayoutParam { get; }
    }
}
