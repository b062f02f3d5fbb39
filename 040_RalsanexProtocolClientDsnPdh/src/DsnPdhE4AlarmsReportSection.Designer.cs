using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Provides a view for the DSN PDH alarm data.
    /// </summary>
    public partial class DsnPdhE4AlarmsReportSection : Ralsanex.Protocol.Application.Report.ApplicationReportSection, IDsnPdhE4AlarmsReportView, Ralsanex.Protocol.Application.FrameworkTypes.IApplicationViewContent
    {
        #region ctor

        public DsnPdhE4AlarmsReportSection()
        {
            InitializeComponent();

            LoadStrings();
        }

        #endregion

        #region methods

        protected sealed override void OnWrapControlsInViewItems(Ralsanex.Protocol.Application.Report.IApplicationReportViewItemFactory factory)
        {
            E4Alarms = factory.CreateXRTableAlarmListViewViewItem(m_e4Alarms);
            AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_aisAlarmRow);
            RaiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_raiAlarmRow);
            LofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_lofAlarmRow);
        }
        
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            E4Alarms = null;
            AisAlarm = null;
            RaiAlarm = null;
            LofAlarm = null;
        }

        private void LoadStrings()
        {
            m_secondsLabel.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Seconds;
            m_lofAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, Client.DsnPdh.Properties.LanguageResources.AlarmLof);
            m_aisAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, Client.DsnPdh.Properties.LanguageResources.AlarmAis);
            m_raiAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, Client.DsnPdh.Properties.LanguageResources.AlarmRai);
        }

        #endregion

        #region properties

        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmErrorAppendageViewItem AisAlarm { get; private set; }
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmErrorAppendageViewItem RaiAlarm { get; private set; }
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmErrorAppendageViewItem LofAlarm { get; private set; }
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmListViewViewItem       E4Alarms { get; private set; }

        #endregion
    }
}
