/*
 * Layout parameter provider that exposes the zoom-in box layout settings for the E4 alarms and
 * errors box.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4AlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
    {
        IZoomInBoxLayoutParam E4ZoomInBoxLayoutParam{ get; }
    }
}
