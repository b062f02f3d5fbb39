/*
 * View contract for the E3 zoom-in box. It holds the E3 alarms and errors sub-views alongside the
 * IZoomInBox control, and unlike IE3AlarmsErrorsView it has no title item.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3AlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        IE3AlarmsView E3AlarmsView
        {
            get;
        }

        IE3ErrorsView E3ErrorsView
        {
            get;
        }

        IZoomInBox E3ZoomBox 
        {
            get;
        }
    }
}
