/*
 * Asks the user to confirm restoring factory defaults. Yes, No and a disable-reminder check box
 * are wrapped as view items for a presenter. The designer's placeholder texts are replaced with
 * localized strings during construction.
 */
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    public partial class RestoreDefaultForm : NavigableApplicationForm, IRestoreDefaultForm
    {
        public RestoreDefaultForm()
        {
            InitializeComponent();
            LoadStrings();
        }

        protected override void OnNavigableWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // These properties are set here and cleared on unwrap, so they are null outside the
            // wrapped period.
            DisableReminder = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkDisableReminder);
            YesButton = applicationUIFactory.CreateXButtonButtonViewItem(m_btnYes);
            NoButton = applicationUIFactory.CreateXButtonButtonViewItem(m_btnNo);
        }

        protected override void OnNavigableUnwrapControlsFromViewItems()
        {
            DisableReminder = null;
            YesButton = null;
            NoButton = null;
        }

        #region IRestoreDefaultView

        /// <summary>
        /// Shows a countdown on the No button; e.g. value 5 gives the localized No followed by "
        /// (5)". The plain text is set only once, by LoadStrings at construction.
        /// </summary>
        public uint TimerValue { set { m_btnNo.Text = string.Format("{0} ({1})", Properties.LanguageResources.No, value); } }

        public void PerformNoButtonClick()
        {
            // Simulates the No click; the designer gives that button a Cancel dialog result.
            m_btnNo.PerformClick();
        }
        public IBooleanViewItem DisableReminder { get; private set; }
        public IButtonViewItem YesButton { get; private set; }
        public IButtonViewItem NoButton { get; private set; }
        #endregion

        #region Private Methods


        private void LoadStrings()
        {
            Text = Properties.LanguageResources.RestoreDefault;
            m_lblMessage.Text = Properties.LanguageResources.RestoreDefaultQuestion;
            m_btnYes.Text = Properties.LanguageResources.Yes;
            m_btnNo.Text = Properties.LanguageResources.No;
            m_chkDisableReminder.Text = Properties.LanguageResources.RestoreDefaultDisableReminder;
        }

        #endregion
    }
}
