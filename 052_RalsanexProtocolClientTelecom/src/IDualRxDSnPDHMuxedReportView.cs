using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the application report presenter with access to 
    /// the appropriate report view items.
    /// The view items are generated dynamically at runtime by 
    /// the forward report report item and configuration mechanism.
    /// </summary>
    /// <remarks>
    /// This is a dynamic compiler generated interface.
    /// The types of views that are generated depend on the report elements configuration in 
    /// the view model file for the test case being executed.
    /// If there is nothing in the view model file then this interface will be empty.
    /// This interface is used in Inst760x_TF5_PXI8133.DsnPdh.ClientGeneratorSource\Report\TFDSnPDhMuxedReportGenerator.cs
    /// </remarks>
    public interface IDualRxDSnPDHMuxedReportView : IApplicationViewContent
    {
        #region primary content 

        /// <summary>
        /// Primary line coding list for the report. It pairs with PrimaryLineCodingLabel, which is
        /// declared separately under the primary structure labels.
        /// </summary>
        IListViewItem PrimaryLineCoding { get; }

        /// <summary>
        /// Primary framing list for the report. The lower-case "framing" in this name also appears
        /// in PrimaryframingLabel, so any code that binds these members by name must use this exact
        /// spelling.
        /// </summary>
        IListViewItem Primaryframing { get; }

        #endregion

        #region Channel entry

        /// <summary>
        /// Channel entry is reported as text rather than as a list item, unlike framing and line
        /// coding. Its label is the technology specific SecondaryChannelEntryLabel.
        /// </summary>
        ITextViewItem SecondaryChannelEntry { get; }

        /// <summary>
        /// Secondary framing list for the report. Its label is the technology specific
        /// SecondaryFramingLabel rather than one of the primary structure labels.
        /// </summary>
        IListViewItem SecondaryFraming { get; }
        #endregion

        #region Primary structure labels
        /// <summary>
        /// Gets the Primary line coding label.
        /// </summary>
        /// <value>
        /// The Primary line coding label.
        /// </value>
        ITextViewItem PrimaryLineCodingLabel { get; }

        /// <summary>
        /// Gets the Primary framing label.
        /// </summary>
        /// <value>
        /// The Primary framing label.
        /// </value>
        ITextViewItem PrimaryframingLabel { get; }

        #endregion

        #region Technology specific labels

        /// <summary>
        /// Gets the Channel Entry label.
        /// </summary>
        /// <remarks>
        /// Technology specific channel entry label.
        /// </remarks>
        /// <value>
        /// The Channel Entry label.
        /// </value>
        ITextViewItem SecondaryChannelEntryLabel { get; }

        /// <summary>
        /// Gets the framing label.
        /// </summary>
        /// <remarks>
        /// Technology specific framing label.
        /// </remarks>
        /// <value>
        /// The framing label.
        /// </value>
        ITextViewItem SecondaryFramingLabel { get; }

        #endregion

        /// <summary>
        /// Updates the layout according to the primary Payload DsnPdhMapping type.
        /// </summary>
        /// <param name="mappingType">Type of the mapping.</param>
        void UpdateLayout(DsnPdhMapping mappingType);

        /// <summary>
        /// Gets the ds0 fractional configuration report view.
        /// </summary>
        IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView { get; }

        /// <summary>
        /// Sets a value indicating whether to add the ds0 section to the report.
        /// The Ds0FractionalConfigurationReportView needs to be populated if this
        /// is set to true.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [add ds0 section]; otherwise, <c>false</c>.
        /// </value>
        bool AddDs0Section { set; }

        /// <summary>
        /// Gets the e0 fractional configuration report view.
        /// </summary>
        IE0FractionalConfigurationReportView E0FractionalConfigurationReportView { get; }

        /// <summary>
        /// Sets a value indicating whether to add the e0 section to the report.
        /// The E0FractionalConfigurationReportView needs to be populated if this
        /// is set to true.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [add e0 section]; otherwise, <c>false</c>.
        /// </value>
        bool AddE0Section { set; }

    }
}
