/*
 * Builds the E3 errors report section: a header row with seconds, count and rate captions over a
 * single FAS row with three value cells. After layout the captions get localized text. On request
 * the table and the FAS row are wrapped into view items exposed through IDsnPdhE3ErrorsReportView,
 * and they are cleared on unwrap.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class DsnPdhE3ErrorsReportSection : ApplicationReportSection, IDsnPdhE3ErrorsReportView
    {
        #region Construction/Destruction

        public DsnPdhE3ErrorsReportSection()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the designer's caption text in
            // cells created there.
            LoadStrings();
        }

        #endregion

        #region Protected Method Implementation

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            E3Errors = factory.CreateXRTableAlarmListViewViewItem(m_e3Errors);
            FasError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_fasErrorRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            E3Errors = null;
            FasError = null;
        }

        #endregion

        #region Helpers

        private void LoadStrings()
        {
            m_secondsLabel.Text = LanguageResources.Seconds;
            m_countLabel.Text = LanguageResources.Count;
            m_rateLabel.Text = LanguageResources.Rate;
            m_fasErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.ErrorFas);
        }

        #endregion
        #region Public Properties

        public IAlarmErrorAppendageViewItem FasError { get; private set; }

        public IAlarmListViewViewItem E3Errors { get; private set; }
        #endregion
    }
}
