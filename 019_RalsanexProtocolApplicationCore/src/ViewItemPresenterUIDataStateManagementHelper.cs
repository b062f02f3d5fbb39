/*
 * Maps a data state to UI behaviour for view item presenters. Only Editable enables an item, and
 * every state except Unavailable keeps it visible. Unavailable and unsupported values show empty
 * text, while pending values show two dashes.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    sealed class ViewItemPresenterUIDataStateManagementHelper : IViewItemPresenterDataStateManagementHelper
    {
        public bool GetEnableStatusForState(DataState state)
        {
            return (state == DataState.Editable);
        }

        public bool GetVisibleStatusForState(DataState state)
        {
            return (state != DataState.Unavailable);
        }

        public string UnavailableText { get { return string.Empty; } }
        
        public string UnsupportedText { get { return string.Empty; } }

        public string PendingText { get { return "--"; } }
    }
}
