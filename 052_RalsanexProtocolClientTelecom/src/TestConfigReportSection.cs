/*
 * Builds a report section that shows test configuration as a table of labelled rows for bit error,
 * service disruption and other settings. The constructor creates the table cells and then fills
 * the left-hand label cells with localized text from LanguageResources. When the base class asks,
 * the right-hand value cells are wrapped in list, text or boolean view items made by the supplied
 * factory. Those items are exposed through ITestConfigReportSectionView, so other code can set
 * values without touching the cells, and unwrapping clears them again. UpdateLayout shows or hides
 * the Other group as one unit.
 */
#region Using directives

using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Telecom.Properties;

#endregion

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class TestConfigReportSection : ApplicationReportSection, ITestConfigReportSectionView
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigReportSection"/> class.
        /// </summary>
        public TestConfigReportSection()
        {
            InitializeComponent();
            // Must follow InitializeComponent: LoadStrings writes Text on cells that
            // InitializeComponent creates, so calling it first would hit null fields.
            LoadStrings();
        }
        #endregion

        #region ApplicationReportSection Members

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Only the value cells are wrapped. The kind of view item decides how a value is
            // shown: list items for choices such as verdicts, text items for thresholds and times,
            // and a boolean item for the overwrite setting.
            BitErrorVerdictViewItem = factory.CreateXRLabelListViewItem(m_tcBitErrorVerdictValue);
            BitErrorBerThresholdViewItem = factory.CreateXRLabelTextViewItem(m_tcBitErrorBerThresholdValue);

            MonitoredDefectViewItem = factory.CreateXRLabelListViewItem(m_tcMonitoredDefectValue);
            SdtNoDefectTimeViewItem = factory.CreateXRLabelTextViewItem(m_tcSdtNoDefectTimeValue);
            SdtVerdictViewItem = factory.CreateXRLabelListViewItem(m_tcSdtVerdictValue);
            SdtThresholdViewItem = factory.CreateXRLabelTextViewItem(m_tcSdtThresholdValue);

            ReiLComputationMethodViewItem = factory.CreateXRLabelListViewItem(m_tcReiLComputationMethodValue);
            OverwriteSTS1FixedStuffColumnsViewItem = factory.CreateXRLabelBooleanViewItem(m_tcOverwriteSTS1FixedStuffColumnsValue);
            SynchronizationStatusMessageViewItem = factory.CreateXRLabelListViewItem(m_tcSynchronizationStatusMessageValue);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Clears every reference set in OnWrapControlsInViewItems, so the view item properties
            // read null until the next wrap.
            BitErrorVerdictViewItem = null;
            BitErrorBerThresholdViewItem = null;

            MonitoredDefectViewItem = null;
            SdtNoDefectTimeViewItem = null;
            SdtVerdictViewItem = null;
            SdtThresholdViewItem = null;

            ReiLComputationMethodViewItem = null;
            OverwriteSTS1FixedStuffColumnsViewItem = null;
            SynchronizationStatusMessageViewItem = null;
        }

        #endregion

        #region Implementation

        private void LoadStrings()
        {
            // Replaces the bracketed captions set in InitializeComponent with localized strings.
            // Value cells are left for the view items to fill.
            m_bitErrorCell.Text = LanguageResources.BitError;
            m_tcBitErrorVerdict.Text = LanguageResources.PassFailVerdict;
            m_tcBitErrorBerThreshold.Text = LanguageResources.BERThreshold;
            m_serviceDisruptionCell.Text = LanguageResources.ServiceDisruption;
            m_tcMonitoredDefect.Text = LanguageResources.Defect;
            m_tcSdtNoDefectTime.Text = LanguageResources.NoDefectTimeMs;
            m_tcSdtVerdict.Text = LanguageResources.PassFailVerdict;
            m_tcSdtThreshold.Text = LanguageResources.PassFailVerdict;
            m_tcSdtThreshold.Text = LanguageResources.SdtThresholdMs;
            m_other.Text = LanguageResources.Other;
            m_tcReiLComputationMethod.Text = LanguageResources.ReilComputationMethod;
            m_tcOverwriteSTS1FixedStuffColumns.Text = LanguageResources.OverwriteSts1FixedStuffColumn;
            m_tcSynchronizationStatusMessage.Text = LanguageResources.SynchronizationStatusMessageS1;
        }

        #endregion
 
        #region ITestConfigReportSectionView Members

        /// <summary>
        /// Set only by the wrap and unwrap overrides, so it is null before wrapping and after
        /// unwrapping.
        /// </summary>
        public IListViewItem BitErrorVerdictViewItem { get; private set; }

        public ITextViewItem BitErrorBerThresholdViewItem { get; private set; }

        public IListViewItem MonitoredDefectViewItem { get; private set; }

        public ITextViewItem SdtNoDefectTimeViewItem { get; private set; }

        public IListViewItem SdtVerdictViewItem { get; private set; }

        public ITextViewItem SdtThresholdViewItem { get; private set; }

        public IListViewItem ReiLComputationMethodViewItem { get; private set; }

        public IBooleanViewItem OverwriteSTS1FixedStuffColumnsViewItem { get; private set; }

        public IListViewItem SynchronizationStatusMessageViewItem { get; private set; }

        public void UpdateLayout(bool showTableOther)
        {
            // The Other header cell and its three rows all take the same flag, so the group is
            // shown or hidden as a whole.
            m_other.Visible = showTableOther;
            m_tcReiLComputationMethodRow.Visible = showTableOther;
            m_tcOverwriteSTS1FixedStuffColumnsRow.Visible = showTableOther;
            m_tcSynchronizationStatusMessageRow.Visible = showTableOther;
        }
        #endregion
    }
}
