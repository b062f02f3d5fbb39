/*
 * Windows Forms control that shows a connector block: a picture, a direction arrow, RX/TX text and
 * a mismatch label that starts hidden. The constructor builds the designer layout first and then
 * overwrites the three label texts with localized resource strings. It wraps no controls into view
 * items.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public partial class ConnectorBlockAppControl : ApplicationControl, IConnectorBlockView
    {
        public ConnectorBlockAppControl()
        {
            InitializeComponent();
            LoadStrings();
        }
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            
        }

        private void LoadStrings()
        {
            m_lblConnector.Text = global::Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.CFPInterface;
            m_lblDirection.Text = global::Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.RX_TX;
            m_lblMismatch.Text = global::Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.Mismatch;
        }
    }
}
