/*
 * Layout parameters for the Lop alarms and errors zoom-in box, wrapping its IZoomInBoxLayoutParam.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopAlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
    {
        IZoomInBoxLayoutParam LopZoomInBoxLayoutParam { get; }
    }
}
