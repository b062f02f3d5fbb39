/*
 * View contract for the combined E4 block. It holds a title text item and the separate E4 alarms
 * and E4 errors sub-views that the detailed presenter factory takes.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4AlarmsErrorsView : IApplicationViewContent
    {
        ITextViewItem E4Title 
        {
            get; 
        }

        IE4AlarmsView E4AlarmsView
        {
            get;
        }

        IE4ErrorsView E4ErrorsView
        {
            get;
        }
    }
}
