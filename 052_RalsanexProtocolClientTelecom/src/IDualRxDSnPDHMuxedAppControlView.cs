using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the application presenter with access to the appropriate 
    /// application control views for a test that contains a DSN and PDH 
    /// in Mux or a Drop and Insert configuration.
    /// </summary>
    /// <remarks>This is a dynamic compiler generated interface.</remarks>
    public interface IDualRxDSnPDHMuxedAppControlView : IApplicationViewContent
    {
        /// <summary>
        /// The mapping label.
        /// </summary>
        ITextViewItem MappingLabel { get; }

        #region primary content views

        /// <summary>
        /// The line coding label.
        /// </summary>
        ITextViewItem PrimaryLineCodingLabel { get; }

        /// <summary>
        /// The primary line coding.
        /// </summary>
        IListViewItem PrimaryLineCoding { get; }

        /// <summary>
        /// The framing label.
        /// </summary>
        ITextViewItem PrimaryFramingLabel { get; }

        /// <summary>
        /// Gets the primary framing.
        /// </summary>
        /// <value>
        /// The primary framing.
        /// </value>
        IListViewItem PrimaryFraming { get; }

        #endregion

        /// <summary>
        /// Channel and payload content structure
        /// </summary>
        ITextViewItem ChannelPayloadContent { get; }

        #region secondary content views
        /// <summary>
        /// The channel entry label.
        /// </summary>
        ITextViewItem ChannelEntryRxLabel { get; }
        /// <summary>
        /// The channel entry.
        /// </summary>
        ITextViewItem ChannelEntryRx { get; }

        /// <summary>
        /// The framing label.
        /// </summary>
        ITextViewItem SecondaryFramingLabel { get; }

        /// <summary>
        /// The framing.
        /// </summary>
        IListViewItem SecondaryFraming { get; }
        #endregion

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

        /// <summary>
        /// Updates the layout according to the primary Payload DsnPdhMapping type.
        /// </summary>
        /// <param name="mappingType">Type of the mapping.</param>
        void UpdateLayout(DsnPdhMapping mappingType);
    }
}
