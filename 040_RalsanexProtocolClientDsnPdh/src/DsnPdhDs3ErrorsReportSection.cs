/*
 * Builds a report section that shows a DS3 error table and hands its parts to presenters as view
 * items. The table has a heading row and then CP-Bit, F-Bit, P-Bit and FEBE rows, each with
 * seconds, count and rate cells. The constructor lays out the designer controls and then swaps
 * their fixed texts for localized strings. The wrap override creates the view items and the unwrap
 * override clears them, so the five properties are null before wrapping and after unwrapping.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class DsnPdhDs3ErrorsReportSection :
        ApplicationReportSection, IDsnPdhDs3ErrorsReportView
    {
        public DsnPdhDs3ErrorsReportSection()
        {
            InitializeComponent();

            // Must follow InitializeComponent: the cells do not exist before it, and it sets
            // literal texts such as "CP-Bit:" that this call overwrites.
            LoadStrings();
        }

        #region ApplicationReportSection Members

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // The whole table becomes one alarm list item and each data row becomes an appendage
            // item; the heading row gets no view item.
            DS3Errors = factory.CreateXRTableAlarmListViewViewItem(m_ds3Errors);
            CpBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_cpBitErrorRow);
            FBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_fBitErrorRow);
            PBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_pBitErrorRow);
            FebeError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_feBeErrorRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            DS3Errors = null;
            CpBitError = null;
            FBitError = null;
            PBitError = null;
            FebeError = null;
        }

        private void LoadStrings()
        {
            m_secondsLabel.Text = LanguageResources.Seconds;
            m_countLabel.Text = LanguageResources.Count;
            m_rateLabel.Text = LanguageResources.Rate;
            // Row labels go through the inherited one-argument format string, while the three
            // column headings are used as they are.
            m_cpBitErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds3ErrorCpBit);
            m_fBitErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds3ErrorFBit);
            m_pBitErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds3ErrorPBit);
            m_feBeErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds3ErrorFebe);
        }

        #endregion

        #region IDsnPdhDs3ErrorsReportView Members

        public IAlarmErrorAppendageViewItem CpBitError { get; private set; }

        public IAlarmErrorAppendageViewItem FBitError { get; private set; }

        public IAlarmErrorAppendageViewItem PBitError { get; private set; }

        public IAlarmErrorAppendageViewItem FebeError { get; private set; }

        public IAlarmListViewViewItem DS3Errors { get; private set; }

        #endregion
    }
}
