using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    internal sealed class ViewItemPresenterReportDataStateManagementHelper : IViewItemPresenterDataStateManagementHelper
    {
        /// <summary>
        /// Report items are enabled only when their data is settled (Readonly or Editable); pending data is shown but
        /// disabled.
        /// </summary>
        public bool GetEnableStatusForState(DataState state)
        {
            return state == DataState.Readonly || state == DataState.Editable;
        }

        public bool GetVisibleStatusForState(DataState state)
        {
            // Unavailable and unsupported items are hidden, so their empty texts are never shown;
            // every other state stays visible.
            return state != DataState.Unavailable && state != DataState.Unsupported;
        }

        public string UnavailableText
        {
            get { return string.Empty; }
        }

        public string UnsupportedText
        {
            get { return string.Empty; }
        }

        public string PendingText
        {
            // Placeholder shown while the data is pending.
            get { return "--"; }
        }
    }
}
