using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Topology;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the application presenter with access to the appropriate 
    /// application control views for a test that contains a DSN and PDH 
    /// in Mux or a Drop and Insert configuration.
    /// </summary>
    /// <remarks>This is a dynamic compiler generated interface.</remarks>
    public interface IDsnPdhMuxedAppControlView : IApplicationViewContent
    {
        /// <summary>
        /// The mapping informational message.
        /// </summary>
        ITextViewItem MappingLabel { get; }

        /// <summary>
        /// The framing label.
        /// </summary>
        ITextViewItem FramingLabel { get; }

        /// <summary>
        /// The framing.
        /// </summary>
        IListViewItem Framing { get; }

        /// <summary>
        /// Channel and payload structure
        /// </summary>
        ITextViewItem ChannelPayloadContent { get; }

        /// <summary>
        /// The status label.
        /// </summary>
        ITextViewItem FractionalStatusLabel { get; }

        /// <summary>
        /// The fractional status.
        /// </summary>
        IBooleanViewItem FractionalStatus { get; }

        /// <summary>
        /// The fractional config.
        /// </summary>
        IButtonViewItem FractionalConfig { get; }
    }
}
