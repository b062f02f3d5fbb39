/*
 * Builds a report section whose detail band holds one table: a header row labelled seconds, count
 * and rate, then four error rows. The constructor creates the controls and sets their label text.
 * The report framework then calls OnWrapControlsInViewItems to wrap the table and the four error
 * rows as view items, published through the read-only properties, and
 * OnUnwrapControlsFromViewItems to drop them again. Setting SonetSdhMode relabels the error rows
 * for the chosen mode.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class SonetSdhSectionLineRsMsErrorsReportSection : ApplicationReportSection, ISonetSdhSectionLineRsMsErrorsReportView
    {
        public SonetSdhSectionLineRsMsErrorsReportSection()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes into the cells created there.
            // With the mode still Other, only the header labels change and the error rows keep
            // their designer text.
            LoadStrings();
        }
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // The whole table becomes one alarm list item and each error row its own appendage
            // item; the header row is not wrapped.
            SectionLineRsMsErrors = factory.CreateXRTableAlarmListViewViewItem(m_sectionLineRsMsErrors);
            FASError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_fasErrorRow);
            B1Error = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_b1ErrorRow);
            B2Error = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_b2ErrorRow);
            REIError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_reiErrorRow);
        }
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // These properties are set only while the controls are wrapped, and are null before
            // wrapping and after this runs.
            SectionLineRsMsErrors = null;
            FASError = null;
            B1Error = null;
            B2Error = null;
            REIError = null;
        }
        public IAlarmErrorAppendageViewItem FASError
        {
            get;
            private set;
        }
        public IAlarmErrorAppendageViewItem B1Error
        {
            get;
            private set;
        }
        public IAlarmErrorAppendageViewItem B2Error
        {
            get;
            private set;
        }
        public IAlarmErrorAppendageViewItem REIError
        {
            get;
            private set;
        }
        public IAlarmListViewViewItem SectionLineRsMsErrors
        {
            get;
            private set;
        }
        /// <summary>
        /// Other is the start value and matches no case in LoadStrings.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;
        public SonetSdhMode SonetSdhMode
        {
            private get
            {
                return m_sonetSdhMode;
            }
            set
            {
                // Assigning the current value again skips the reload.
                if (value != m_sonetSdhMode)
                {
                    m_sonetSdhMode = value;
                    LoadStrings();
                }
            }
        }
        private void LoadStrings()
        {
            m_secondsLabel.Text = LanguageResources.Seconds;
            m_countLabel.Text = LanguageResources.Count;
            m_rateLabel.Text = LanguageResources.Rate;
            // Under Other, the row labels are left as they are, keeping the designer text or the
            // last mode's labels.
            switch (SonetSdhMode)
            {
                case SonetSdhMode.Sonet:
                    // Each label puts the resource string as the single argument into the shared
                    // one-object label format.
                    m_fasErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SonetSectionErrorFas);
                    m_b1ErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SonetSectionErrorB1);
                    m_b2ErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SonetLineErrorB2);
                    m_reiErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SonetLineErrorRei);
                    break;
                case SonetSdhMode.Sdh:
                    m_fasErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SdhRsErrorFas);
                    m_b1ErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SdhRsErrorB1);
                    m_b2ErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SdhMsErrorB2);
                    m_reiErrorLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.SdhMsErrorRei);
                    break;
                default:
                    break;
            }
        }
    }
}
