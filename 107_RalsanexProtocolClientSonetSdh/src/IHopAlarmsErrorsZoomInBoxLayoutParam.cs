/*
 * Layout parameters for the Hop alarms and errors zoom-in box, wrapping the box's own
 * IZoomInBoxLayoutParam.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopAlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
    {
        IZoomInBoxLayoutParam HopZoomInBoxLayoutParam { get; }
    }
}
