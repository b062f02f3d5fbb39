/*
 * Shows four alarm rows (AIS, RDI, Idle and OOF) in the alarm list that the designer code builds,
 * replaces their text with localized strings, and exposes each row through IDS3AlarmsView as a
 * view item. The view items exist only between the wrap override, which builds them from the row
 * controls with the given factory, and the unwrap override, which sets them back to null.
 */
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class DS3AlarmsDetailedDisplay1AppControl : ApplicationControl, IDS3AlarmsView
    {
        public DS3AlarmsDetailedDisplay1AppControl()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because it writes to labels and rows created
            // there, which are still null before that call.
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each row is wrapped on its own, so each interface property maps to exactly one list
            // row.
            AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
            RdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_rdiAlarmItem);
            IdleAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_idleAlarmItem);
            OofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_oofAlarmItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            AisAlarmViewItem = null;
            RdiAlarmViewItem = null;
            IdleAlarmViewItem = null;
            OofAlarmViewItem = null;
        }

        #region Private Methods

        /// <summary>
        /// Load the control Language Strings
        /// </summary>
        private void LoadStrings()
        {
            m_lblAlarms.Text = Properties.LanguageResources.Alarms;
            m_lblAlarmsSeconds.Text = Properties.LanguageResources.Seconds;
            m_aisAlarmItem.Text = Properties.LanguageResources.AlarmAis;
            m_rdiAlarmItem.Text = Properties.LanguageResources.Ds3AlarmRdi;
            m_idleAlarmItem.Text = Properties.LanguageResources.Ds3AlarmIdle;
            m_oofAlarmItem.Text = Properties.LanguageResources.AlarmOof;
        }
        #endregion

        #region IDS3AlarmsView Members

        /// <summary>
        /// The setters are private, so only the wrap and unwrap overrides change these properties,
        /// and other code can only read them.
        /// </summary>
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmErrorAppendageViewItem AisAlarmViewItem { get; private set; }
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmErrorAppendageViewItem RdiAlarmViewItem { get; private set; }
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmErrorAppendageViewItem IdleAlarmViewItem { get; private set; }
        public Ralsanex.Protocol.Application.FrameworkTypes.IAlarmErrorAppendageViewItem OofAlarmViewItem { get; private set; }

        #endregion
    }
}
