/*
 * Hosts the clock-mode combo box inside a group box and shows localized captions. It also exposes
 * the combo box to presenters as a list view item, which exists only while the base class has the
 * controls wrapped.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Clock.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class ClockSyncAppControl : ApplicationControl, IClockSyncAppControlView
    {
        public ClockSyncAppControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the localized texts replace the captions set
            // by the designer code.
            LoadStrings();
        }

        private IListViewItem m_clockModeTextViewItem;

        protected override void OnWrapControlsInViewItems(Application.UI.IApplicationUIFactory applicationUIFactory)
        {
            m_clockModeTextViewItem = applicationUIFactory.CreateXComboBoxListViewItem(this.m_cbxClockMode);
        }

        protected override void OnUnwrapControlsFromViewItems() 
        {
            m_clockModeTextViewItem = null;
        }

        public IListViewItem ClockMode
        {
            get { return m_clockModeTextViewItem; }
        }

        private void LoadStrings()
        {
            m_grbClockSync.Text = LanguageResources.ClockSync;
            m_lblClockMode.Text = LanguageResources.ClockMode;
        }
    }
}
