namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    using DevExpress.XtraPrinting;
    using Ralsanex.Protocol.Client.TestCaseHandler.Properties;

    partial class TestResultsReportSection
    {
        #region Properties

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem StartTime
        {
            get;
            private set;
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem StartTimeLabel
        {
            get;
            private set;
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IDateTimeViewItem TestDuration
        {
            get;
            private set;
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IDateTimeViewItem TestDurationLabel
        {
            get;
            private set;
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TestStatus
        {
            get;
            private set;
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TestStatusLabel
        {
            get;
            private set;
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmViewItem PassFailVerdict
        {
            get;
            private set;
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem PowerRecoveryCount
        {
            get;
            private set;
        }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem PowerRecoveryCountLabel
        {
            get;
            private set;
        }
        #endregion

        #region Constructors

        public TestResultsReportSection()
        {
            InitializeComponent();
            LoadStrings();
        }
        #endregion

        #region Protected Methods

        protected sealed override void OnWrapControlsInViewItems(Ralsanex.Protocol.Application.Report.IApplicationReportViewItemFactory factory)
        {
            StartTime = factory.CreateXRLabelTextViewItem(m_startTime);
            StartTimeLabel = factory.CreateXRLabelTextViewItem(m_startTimeLabel);
            TestDuration = factory.CreateXRLabelDateTimeViewItem(m_duration);
            TestDurationLabel = factory.CreateXRLabelDateTimeViewItem(m_durationLabel);
            TestStatus = factory.CreateXRLabelTextViewItem(m_testStatus);
            TestStatusLabel = factory.CreateXRLabelTextViewItem(m_testStatusLabel);
            PassFailVerdict = factory.CreateXRLabelAlarmViewItem(m_verdict);
            PowerRecoveryCount = factory.CreateXRLabelTextViewItem(m_powerRecovery);
            PowerRecoveryCountLabel = factory.CreateXRLabelTextViewItem(m_powerRecoveryLabel);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            StartTime = null;
            StartTimeLabel = null;
            TestDuration = null;
            TestDurationLabel = null;
            TestStatus = null;
            TestStatusLabel = null;
            PassFailVerdict = null;
            PowerRecoveryCount = null;
            PowerRecoveryCountLabel = null;
        }
        #endregion

        #region Private Methods

        private void LoadStrings()
        {
            m_startTimeLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.StartTime);

            m_durationLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Duration);

            m_testStatusLabel.Text = string.Format(TwoObjectLabelStringFormat, Ralsanex.Protocol.Application.Core.Properties.LanguageResources.Test, Ralsanex.Protocol.Client.TestCaseHandler.Properties.LanguageResources.Status);

            m_verdictLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.PassFailVerdict);

            m_powerRecoveryLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.PowerRecovery);
        }
        #endregion
    }
}
