/*
 * Lays out a report section whose table holds a seconds header row and six E1 alarm rows, and
 * exposes those rows to the presenter as alarm view items. Labels are localized after the designer
 * builds the table. The view items exist only between the wrap and unwrap calls made by the base
 * section.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class DsnPdhE1AlarmsReportSection : ApplicationReportSection, IDsnPdhE1AlarmsReportView
    {
        public DsnPdhE1AlarmsReportSection()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it writes into cells created there and
            // replaces their designer text.
            LoadStrings();
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // The whole table is wrapped as an alarm list item and each alarm row as its own item.
            // The header row with the seconds label is not wrapped.
            E1Alarms = factory.CreateXRTableAlarmListViewViewItem(m_e1Alarms);
            LofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_lofAlarmRow);
            AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_aisAlarmRow);
            RaiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_raiAlarmRow);
            Ts16AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_tsaisAlarmRow);
            RaiMfAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_raiMfAlarmRow);
            LomfAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_lomfAlarmRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {

            // Clears each item set in the wrap step, one for one.
            E1Alarms = null;
            LofAlarm = null;
            AisAlarm = null;
            RaiAlarm = null;
            Ts16AisAlarm = null;
            RaiMfAlarm = null;
            LomfAlarm = null;
        }

        private void LoadStrings()
        {

            m_secondsLabel.Text = LanguageResources.Seconds;
            // Each alarm label is its resource text passed through the base format
            // OneObjectLabelStringFormat. The seconds header uses its resource text unchanged.
            m_lofAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmLof);
            m_aisAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmAis);
            m_raiAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.AlarmRai);
            m_lomfAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.E1AlarmLosMf);
            m_tsAisAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.E1AlarmTs16Ais);
            m_raiMfAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.E1AlarmRaiMf);
        }

        #region IDsnPdhE1AlarmsReportView Members
        /// <summary>
        /// Set only inside this class, by the wrap and unwrap steps; the presenter reads them to
        /// build its item presenters.
        /// </summary>
        public IAlarmErrorAppendageViewItem LofAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem AisAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem RaiAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem LomfAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem Ts16AisAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem RaiMfAlarm { get; private set; }
        public IAlarmListViewViewItem E1Alarms { get; private set; }
        #endregion
    }
}
