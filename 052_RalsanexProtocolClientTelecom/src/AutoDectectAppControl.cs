/*
 * Hosts one auto-detect button and exposes it in two ways. Its click is re-raised as
 * AutoDetectButtonClick. Between the wrap and unwrap overrides, the button is also offered as a
 * button view item that the UI factory creates.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class AutoDectectAppControl : ApplicationControl, IAutoDetectAppControlView
    {
        public event EventHandler AutoDetectButtonClick;

        public AutoDectectAppControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the button; it replaces the
            // designer's fixed text with the localized resource.
            LoadStrings();
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            AutoDetectButtonViewItem = factory.CreateXButtonButtonViewItem(m_btnAutoDetect);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            AutoDetectButtonViewItem = null;
        }

        private void LoadStrings()
        {
            m_btnAutoDetect.Text = LanguageResources.AutoDetect;
        }

        private void OnBtnAutoDetectClick(object sender, EventArgs e)
        {
            // The sender passed on is this control rather than the button, and with no handler
            // attached the click is dropped.
            if (AutoDetectButtonClick != null)
                AutoDetectButtonClick(this, e);
        }

        #region IAutoDetectAppControlView Members

        public IButtonViewItem AutoDetectButtonViewItem { get; private set; }

        #endregion
    }
}
