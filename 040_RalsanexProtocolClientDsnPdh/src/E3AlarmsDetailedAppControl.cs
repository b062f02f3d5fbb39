/*
 * Builds the detailed alarm panel: a header label, a seconds label and an alarm list with LOF, AIS
 * and RAI rows. It then replaces the designer's fixed texts with localized resources. When the
 * framework wraps controls, each row is handed to the UI factory and exposed as a view item for
 * presenters, and unwrapping drops those references.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.DsnPdh.Properties;


namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class E3AlarmsDetailedAppControl: ApplicationControl, IE3AlarmsView
    {
        public E3AlarmsDetailedAppControl()
        {
            InitializeComponent();

            // This must follow InitializeComponent, which creates the labels and rows this method
            // writes to.
            LoadStrings();
        }


        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            LofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lofAlarmItem);
            AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
            RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_raiAlarmItem);
        }


        protected override void OnUnwrapControlsFromViewItems()
        {
            // Clearing the items means the view exposes rows only between a wrap and the next
            // unwrap.
            LofAlarmViewItem = null;
            AisAlarmViewItem = null;
            RaiAlarmViewItem = null;
        }


        private void LoadStrings()
        {
            m_lblAlarms.Text = LanguageResources.Alarms;
            m_lblAlarmsSeconds.Text = LanguageResources.Seconds;

            m_lofAlarmItem.Text = LanguageResources.AlarmLof;
            m_aisAlarmItem.Text = LanguageResources.AlarmAis;
            m_raiAlarmItem.Text = LanguageResources.AlarmRai;
        }
    }
}
