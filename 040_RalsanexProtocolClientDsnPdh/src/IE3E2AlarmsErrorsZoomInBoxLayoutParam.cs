/*
 * Layout parameter provider exposing the zoom-in box layout for the joint E3 and E2 alarms-errors
 * box.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3E2AlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
    {
        IZoomInBoxLayoutParam E3E2ZoomInBoxLayoutParam{ get; }
    }
}
