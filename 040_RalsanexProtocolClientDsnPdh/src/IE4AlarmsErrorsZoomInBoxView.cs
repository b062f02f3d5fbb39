/*
 * View contract for the E4 zoom-in box. It holds the E4 alarms and errors sub-views alongside the
 * IZoomInBox control, and unlike IE4AlarmsErrorsView it has no title item.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4AlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        IE4AlarmsView E4AlarmsView
        {
            get;
        }

        IE4ErrorsView E4ErrorsView
        {
            get;
        }

        IZoomInBox E4ZoomBox 
        {
            get;
        }
    }
}
