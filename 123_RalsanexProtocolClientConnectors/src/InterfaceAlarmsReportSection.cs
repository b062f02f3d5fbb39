/*
 * Builds a report section holding a four-row alarm table: a seconds header row, then LOS,
 * frequency and LOC rows. It exposes these rows to the presenter layer as view items. The
 * constructor lays out the controls and then replaces the designer label texts with localized
 * strings. The wrap override creates the view items from the designer controls through a factory,
 * and the unwrap override clears them back to null.
 */
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Connectors
{
    public partial class InterfaceAlarmsReportSection : ApplicationReportSection, IInterfaceAlarmsReportView
    {
        #region Constructors 

        public InterfaceAlarmsReportSection()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the cells it writes are created there;
            // it overwrites design-time text such as "[Seconds]".
            LoadStrings();
        }

        #endregion

        #region Overrides

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // The whole table is wrapped as one alarm list view. Each alarm row, with its label
            // and value cell together, is wrapped as a separate alarm error appendage.
            InterfaceAlarms
                = factory.CreateXRTableAlarmListViewViewItem(m_interfaceAlarms);

            LosAlarm
                = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_losAlarmRow);

            FrequencyAlarm
                = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_frequencyAlarmRow);

            LocAlarm
                = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_locAlarmRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // After unwrapping, all four view properties read null until the wrap override runs
            // again.
            InterfaceAlarms
                = null;
            LosAlarm
                = null;
            FrequencyAlarm
                = null;
            LocAlarm
                = null;
        }

        #endregion

        #region Properties - Views

        public IAlarmErrorAppendageViewItem LosAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem FrequencyAlarm { get; private set; }
        public IAlarmErrorAppendageViewItem LocAlarm { get; private set; }

        public IAlarmListViewViewItem InterfaceAlarms { get; private set; }
        
        #endregion

        #region Private methods 

        private void LoadStrings()
        {
            m_secondsCell.Text = LanguageResources.Seconds;
            // Each alarm label passes its resource text through OneObjectLabelStringFormat, so all
            // three labels share one layout.
            m_losAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.ConnectorRxAlarrmLos);
            m_frequencyAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.ConnectorRxAlarmFrequency);
            m_locAlarmLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.ConnectorTxAlarmLoc);
        }

        #endregion
    }
}
