/*
 * Puts a framing combo box inside a group box and exposes it to a presenter through the view
 * interface. The combo box is wrapped in a list view item only between the wrap and unwrap
 * callbacks. The presenter writes the group box caption through the write-only Mapping property.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class FramingConfigurationControlAppControl: ApplicationControl, IFramingConfigurationControlView, IApplicationViewContent
    {
        private IListViewItem m_framingViewItem;

        public FramingConfigurationControlAppControl()
        {
            InitializeComponent();

            m_lblFraming.Text = Properties.LanguageResources.FramingCaption;
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            m_framingViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cboFraming);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            m_framingViewItem = null;
        }

        #region IFramingConfigurationControlView Members

        public string Mapping
        {
            set { m_grbFraming.Text = value; }
        }

        public IListViewItem Framing
        {
            // This is null until OnWrapControlsInViewItems has run, and null again after
            // OnUnwrapControlsFromViewItems.
            get { return m_framingViewItem; }
        }

        #endregion
    }
}
