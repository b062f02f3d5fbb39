/*
 * Builds the E3 alarms report section. Its table has a header row whose only caption is seconds,
 * then one row each for the AIS, RAI and LOF alarms. The constructor lays out the controls and
 * then writes localized text into the captions. When the base class asks, the table and each alarm
 * row are wrapped in view items that the IDsnPdhE3AlarmsReportView properties expose, and
 * unwrapping clears them again.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class DsnPdhE3AlarmsReportSection : ApplicationReportSection, IDsnPdhE3AlarmsReportView
    {
        #region Construction/Destruction

        public DsnPdhE3AlarmsReportSection()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the cells whose designer text is
            // overwritten here.
            LoadStrings();
        }

        #endregion

        #region Protected Method Implementation

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            E3Alarms = factory.CreateXRTableAlarmListViewViewItem(m_e3Alarms);
            AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_aisAlarmRow);
            RaiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_raiAlarmRow);
            LofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_lofAlarmRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // After unwrapping, these properties read null until the factory wraps the controls
            // again.
            E3Alarms = null;
            AisAlarm = null;
            RaiAlarm = null;
            LofAlarm = null;
        }

        #endregion

        #region Helpers

        private void LoadStrings()
        {
            m_secondsLabel.Text = LanguageResources.Seconds;
            m_lofAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmLof);
            m_aisAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmAis);
            m_raiAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmRai);
        }

        #endregion

        #region Public Properties

        public IAlarmErrorAppendageViewItem AisAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem RaiAlarm { get; private set; }

        public IAlarmErrorAppendageViewItem LofAlarm { get; private set; }

        public IAlarmListViewViewItem E3Alarms { get; private set; }
        #endregion
    }
}
