/*
 * View contract for the combined E3 block. It holds a title text item and the separate E3 alarms
 * and E3 errors sub-views that the detailed presenter factory takes.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3AlarmsErrorsView : IApplicationViewContent
    {
        ITextViewItem E3Title 
        {
            get; 
        }

        IE3AlarmsView E3AlarmsView
        {
            get;
        }

        IE3ErrorsView E3ErrorsView
        {
            get;
        }
    }
}
