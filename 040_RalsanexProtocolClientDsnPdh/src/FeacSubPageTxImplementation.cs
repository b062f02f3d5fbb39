/*
 * Sets up a user control whose constructor builds the designer layout and then applies localized
 * captions. Through the supplied factory, the wrap override exposes the combo boxes, text boxes
 * and buttons as list, text, boolean and button view items, and the unwrap override sets each of
 * those properties back to null.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class FeacSubPageTx : ApplicationControl, IFeacViewTx, IApplicationViewContent
    {
        public FeacSubPageTx()
        {
            InitializeComponent();
            // LoadStrings must run after InitializeComponent, because it writes Text on controls
            // that only exist once InitializeComponent has created them.
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // Group 1 - Alarms and Status

            InjectionModeViewItem = factory.CreateXComboBoxListViewItem(m_cbMode);
            Codeword = factory.CreateXComboBoxListViewItem(m_cbCodeword);
            ChannelCodeword = factory.CreateXComboBoxListViewItem(m_cbChannelCodeword);
            ControlCodeword = factory.CreateXComboBoxListViewItem(m_cbControlCodeword);

            // Controls
            InjectAlarmsStatusViewItem = factory.CreateXLedButtonBooleanViewItem(m_btnInjectAlarmsStatus);

            // Group 2 - Loopback

            InjectLoopbackViewItem = factory.CreateXButtonButtonViewItem(m_btnInjectLoopback);
            
            // The manual amount box belongs to the alarms/status group; the next two wrap the
            // loopback amounts.
            ManualAmountViewItem = factory.CreateXTextViewItem(m_txtManualAmount);
            ChannelLoopbackAmountViewItem = factory.CreateXTextViewItem(m_txtChannelAmount);
            ControlLoopbackAmountViewItem = factory.CreateXTextViewItem(m_txtControlAmount);
        }

        /// <summary>
        /// Each property assigned in the wrap override is reset here, so callers get null after
        /// unwrapping.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Group 1 - Alarms and Status

            InjectionModeViewItem = null;
            Codeword = null;
            ChannelCodeword = null;
            ControlCodeword = null;

            // Controls
            InjectAlarmsStatusViewItem = null;

            // Group 2 - Loopback

            InjectLoopbackViewItem = null;

            ManualAmountViewItem = null;
            ChannelLoopbackAmountViewItem = null;
            ControlLoopbackAmountViewItem = null;
        }
    }
}
