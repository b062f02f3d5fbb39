/*
 * Shows a single FAS error row in a compact list and replaces its designer text with a localized
 * string. The row is exposed as a view item only while the framework has the controls wrapped.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;

using Ralsanex.Protocol.Client.DsnPdh.Properties;


namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class E3ErrorsCondensedAppControl : ApplicationControl, IE3ErrorsView
    {
        public E3ErrorsCondensedAppControl()
        {
            InitializeComponent();

            LoadStrings();
        }


        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Presenters read this factory-built wrapper through IE3ErrorsView, and it stays null
            // until this method runs.
            FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_fasErrorItem);
        }


        protected override void OnUnwrapControlsFromViewItems()
        {
            FasErrorViewItem = null;
        }


        private void LoadStrings()
        {
            m_fasErrorItem.Text = LanguageResources.ErrorFas;
        }
    }
}
