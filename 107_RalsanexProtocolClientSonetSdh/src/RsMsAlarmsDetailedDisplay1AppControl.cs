/*
 * Shows five RS/MS alarm rows with history indicators plus two header labels, and exposes each row
 * wrapped as an alarm view item for a presenter. The header labels get localized text at
 * construction. The row texts are localized only when the mode is set, using SONET section/line
 * names or SDH RS/MS names. Wrapping fills the five view item properties and unwrapping clears
 * them.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class RsMsAlarmsDetailedDisplay1AppControl : ApplicationControl, IRsMsAlarmsView
    {
        /// <summary>
        /// Last mode set through the SonetSdhMode setter; the row texts keep their designer values
        /// until that setter first runs.
        /// </summary>
        SonetSdhMode m_sonetSdhMode;

        public RsMsAlarmsDetailedDisplay1AppControl()
        {
            // The labels are created by InitializeComponent, so it must precede LoadStrings.
            InitializeComponent();

            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each designer row item becomes a view item property that the presenter reads by
            // name.
            LofSAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lofAlarmItem);
            SefAlarmViewItem  = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_sefAlarmItem);
            TimSAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_timAlarmItem);
            AisLAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
            RdiLAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_rdiAlarmItem);
        }

        /// <summary>
        /// After this, the view item properties stay null until the controls are wrapped again.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            LofSAlarmViewItem = null;
            SefAlarmViewItem = null;
            TimSAlarmViewItem = null;
            AisLAlarmViewItem = null;
            RdiLAlarmViewItem = null;
        }

        private void LoadStrings()
        {
            m_lblAlarms.Text         = Properties.LanguageResources.Alarms;
            m_lblAlarmsSeconds.Text  = Properties.LanguageResources.Seconds;
        }

        private void AdjustDynamicStrings()
        {
            // Every mode other than Sonet, including Sdh, takes the SDH names, and in that case
            // the SEF row is titled with the OOF string.
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_lofAlarmItem.Text = Properties.LanguageResources.SonetSectionAlarmLof;
                m_sefAlarmItem.Text = Properties.LanguageResources.SonetSectionAlarmSef;
                m_timAlarmItem.Text = Properties.LanguageResources.SonetSectionAlarmTim;
                m_aisAlarmItem.Text = Properties.LanguageResources.SonetLineAlarmAis;
                m_rdiAlarmItem.Text = Properties.LanguageResources.SonetLineAlarmRdi;
            }
            else
            {
                m_lofAlarmItem.Text = Properties.LanguageResources.SdhRsAlarmLof;
                m_sefAlarmItem.Text = Properties.LanguageResources.SdhRsAlarmOof;
                m_timAlarmItem.Text = Properties.LanguageResources.SdhRsAlarmTim;
                m_aisAlarmItem.Text = Properties.LanguageResources.SdhMsAlarmAis;
                m_rdiAlarmItem.Text = Properties.LanguageResources.SdhMsAlarmRdi;
            }
        }

        #region IRsMsAlarmsView Members

        public IAlarmErrorAppendageViewItem LofSAlarmViewItem  { get; private set; }
        public IAlarmErrorAppendageViewItem SefAlarmViewItem   { get; private set; }
        public IAlarmErrorAppendageViewItem TimSAlarmViewItem  { get; private set; }
        public IAlarmErrorAppendageViewItem AisLAlarmViewItem  { get; private set; }
        public IAlarmErrorAppendageViewItem RdiLAlarmViewItem  { get; private set; }

        /// <summary>
        /// Write-only; every assignment, even of the same mode, reapplies all five row texts.
        /// </summary>
        public SonetSdhMode SonetSdhMode
        {
            set
            {
                m_sonetSdhMode = value;
                AdjustDynamicStrings();
            }
        }
        #endregion
    }
}
