#region Using Directives


using global::System.ComponentModel;
using global::DevExpress.XtraReports.UI;
using global::DevExpress.XtraPrinting;
using global::Ralsanex.Protocol.Client.Pattern.Properties;
using global::Ralsanex.Protocol.Application.Report;
using global::Ralsanex.Protocol.Application.FrameworkTypes;

#endregion Using Directives

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Represents the report section for BERT error data 
    /// of two ports based on the pattern specified metric.
    /// </summary>
    public partial class PatternBertDualRxErrorsReportSection : ApplicationReportSection, IPatternBertDualRxErrorsReportView
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternBertDualRxErrorsReportSection"/> class.
        /// </summary>
        public PatternBertDualRxErrorsReportSection()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because the designer assigns fixed English texts
            // such as "Bit Error:" and "P1:"; called earlier, those defaults would overwrite the
            // translated labels.
            LoadStrings();
        }

        #endregion

        #region ApplicationReportSection related

        /// <summary>
        /// When overridden in a derived class provides report section implementation. Called after the document has been filled with data.
        /// Inheritors should wrap the Report UI controls with their corresponding Report section provided by the <paramref name="factory"/>.
        /// <para>
        /// The report sections are used by the Framework to display respective section values inside a list view.
        /// </para>
        /// </summary>
        /// <remarks>
        /// The <paramref name="factory"/> is never <see langword="null"/>.
        /// </remarks>
        /// <param name="factory">The section wrapper factory.</param>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // The view item properties are set only between this call and
            // OnUnwrapControlsFromViewItems; outside that window they are null.
            P1BertErrors = factory.CreateXRTableAlarmListViewViewItem(m_P1BertErrors);
            // The appendage wraps only the bit error row, which is a row inside m_P1BertErrors; it
            // must stay in that table's Rows for the pair to describe the same port.
            P1BitErrorError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1BitErrorErrorRow);

            P2BertErrors = factory.CreateXRTableAlarmListViewViewItem(m_P2BertErrors);
            // Port 2 mirrors port 1; keep both pairs in step when rows or cells are renamed or
            // added.
            P2BitErrorError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2BitErrorErrorRow);
        }

        /// <summary>
        /// When overridden in a derived class called before the report document fills the Report UI data. 
        /// Inheritors should unwrap the Report UI wrappers here.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Clearing every wrapper before the next fill keeps callers from using view items
            // bound to the previous document's controls.
            P1BertErrors = null;
            P1BitErrorError = null;

            P2BertErrors = null;
            P2BitErrorError = null;
        }

        #endregion

        #region IApplicationReportSection members

        /// <summary>
        /// Gets the report section's port 1 bit error error appendage error view item.
        /// </summary>
        public IAlarmErrorAppendageViewItem P1BitErrorError { get; private set; }


        /// <summary>
        /// Gets the report section's port 1 BERT error alarm list view.
        /// </summary>
        public IAlarmListViewViewItem P1BertErrors { get; private set; }

        /// <summary>
        /// Gets the report section's port 2 bit error error appendage error view item.
        /// </summary>
        public IAlarmErrorAppendageViewItem P2BitErrorError { get; private set; }


        /// <summary>
        /// Gets the report section's port 2 BERT error alarm list view.
        /// </summary>
        public IAlarmListViewViewItem P2BertErrors { get; private set; }

        #endregion

        #region Localization

        /// <summary>
        /// Loads all of the UI string objects based on the user's language selection.
        /// </summary>
        private void LoadStrings()
        {
            // Port 1 and port 2 labels use the same resources; only the port caption differs.
            m_lblP1.Text = LanguageResources.PortPosition_Port1;
            m_p1SecondsLabel.Text = LanguageResources.Seconds;
            m_p1CountLabel.Text = LanguageResources.Count;
            m_p1RateLabel.Text = LanguageResources.Rate;
            // The error label uses the shared one-object format instead of plain text, so it
            // matches the "Bit Error:" label form of the other rows rather than a bare resource
            // string.
            m_p1BitErrorErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.BitError);

            m_lblP2.Text = LanguageResources.PortPosition_Port2;
            m_p2SecondsLabel.Text = LanguageResources.Seconds;
            m_p2CountLabel.Text = LanguageResources.Count;
            m_p2RateLabel.Text = LanguageResources.Rate;
            m_p2BitErrorErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.BitError);
            
        }
        #endregion
    }
}
