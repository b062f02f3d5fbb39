/*
 * Builds the report section that shows BERT results for two receive ports, P1 and P2. The
 * constructor lays out the designer table and then overwrites its label text with localized
 * resource strings. When the base report wraps controls, the verdict cell and the four
 * pattern-loss and bit-error rows become view items that are published through the interface
 * properties. Unwrapping sets those properties back to null. Setting IsRxLive switches the table
 * between the full results and the single live-traffic message row.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Pattern.Properties;

namespace Ralsanex.Protocol.Client.Pattern
{
    public partial class DualRxBertResultsReportSection : ApplicationReportSection, IDualRxBertResultsReportView
    {
        #region Class Members
        /// <summary>
        /// Starts false, and the setter acts only on a change, so assigning false first leaves row
        /// visibility exactly as the designer set it.
        /// </summary>
        private bool m_isRxLive;
        #endregion Class Members

        #region Constructors
        public DualRxBertResultsReportSection()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it writes into cells created there and
            // replaces their designer text.
            LoadStrings();
        }
        #endregion Constructors

        #region Protected
        /// <summary>
        /// Each pattern-loss and bit-error row is passed whole, with its label and value cells
        /// together, while the verdict is passed as its single value cell.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            BertPassFailVerdict = factory.CreateXRLabelAlarmViewItem(m_bertverdict);
            P1PatternLoss = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1PatternLossRow);
            P1BitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1BitErrorRow);
            P2PatternLoss = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2PatternLossRow);
            P2BitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2BitErrorRow);
        }

        /// <summary>
        /// After this runs, the interface properties return null until the controls are wrapped
        /// again.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            BertPassFailVerdict = null;
            P1PatternLoss = null;
            P1BitError = null;
            P2BertPatternLoss = null;
            P2PatternLoss = null;
            P2BitError = null;
        }
        #endregion Protected

        #region Private
        private void LoadStrings()
        {
            m_receivingLiveTrafficCell.Text = LanguageResources.BERTMonitoringDisabled;

            // TwoObjectLabelStringFormat comes from the base section and combines the bit-error
            // text with the pass/fail verdict text into one label.
            m_bertverdictLabel.Text = string.Format(TwoObjectLabelStringFormat, LanguageResources.BitError, LanguageResources.PassFailVerdict);
            m_lblP1.Text = LanguageResources.PortPosition_Port1;
            m_p1SecondsLabel.Text = LanguageResources.Seconds;
            m_p1BitErrorSecondsLabel.Text = LanguageResources.Seconds;
            m_p1BitErrorCountLabel.Text = LanguageResources.Count;
            m_p1BitErrorRateLabel.Text = LanguageResources.Rate;
            m_p1PatternLossLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.PatternAlarmPatternLoss);

            m_p1BitErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.BitError);

            m_lblP2.Text = LanguageResources.PortPosition_Port2;
            m_p2SecondsLabel.Text = LanguageResources.Seconds;
            m_p2BitErrorSecondsLabel.Text = LanguageResources.Seconds;
            m_p2BitErrorCountLabel.Text = LanguageResources.Count;
            m_p2BitErrorRateLabel.Text = LanguageResources.Rate;
            m_p2PatternLossLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.PatternAlarmPatternLoss);
            m_p2BitErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.BitError);
        }

        /// <summary>
        /// Rows are matched by their Name string, so renaming m_receivingLiveTrafficRow in the
        /// designer would stop the live row from being recognized here.
        /// </summary>
        private void AdjustReportToCurrentTestMode()
        {
            if (m_isRxLive == true)
            {
                m_receivingLiveTrafficRow.Visible = true;
                foreach (XRTableRow row in m_dualRxBertResultsTable.Rows)
                {
                    // The loop also visits the live-traffic row, so the name check keeps this loop
                    // from hiding the row that was just made visible.
                    if (!row.Name.Equals("m_receivingLiveTrafficRow")) row.Visible = false;
                }
            }
            else
            {
                m_receivingLiveTrafficRow.Visible = false;
                foreach (XRTableRow row in m_dualRxBertResultsTable.Rows)
                {
                    if (!row.Name.Equals("m_receivingLiveTrafficRow")) row.Visible = true;
                }
            }
        }
        #endregion Private

        #region IDualRxBertResultsReportView
        public IAlarmViewItem BertPassFailVerdict { get; private set; }
        public IAlarmErrorAppendageViewItem P1PatternLoss { get; private set; }
        public IAlarmErrorAppendageViewItem P1BitError { get; private set; }
        public IAlarmErrorAppendageViewItem P2PatternLoss { get; private set; }
        public IAlarmListViewViewItem P2BertPatternLoss { get; private set; }
        public IAlarmErrorAppendageViewItem P2BitError { get; private set; }

        public bool IsRxLive
        {
            get { return m_isRxLive; }
            set
            {
                // Repeated assignments of the same value skip the relayout; setting true twice
                // changes row visibility only once.
                if (m_isRxLive != value)
                {
                    m_isRxLive = value;
                    AdjustReportToCurrentTestMode();
                }
            }
        }
        #endregion IDualRxBertResultsReportView
    }
}
