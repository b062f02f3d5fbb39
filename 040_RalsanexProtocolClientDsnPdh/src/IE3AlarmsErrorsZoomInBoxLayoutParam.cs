/*
 * Layout parameter provider that exposes the zoom-in box layout settings for the E3 alarms and
 * errors box.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3AlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
    {
        IZoomInBoxLayoutParam E3ZoomInBoxLayoutParam{ get; }
    }
}
