/*
 * Windows Forms page with interface and connector combo boxes. The page framework wraps each box
 * into a list view item, which the page exposes through INICSUModifyStructureView.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class NICSUModifyStructurePage : ApplicationPage, INICSUModifyStructureView
    {
        public NICSUModifyStructurePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// On the creation of the view.
        /// </summary>
        protected sealed override void OnApplicationCreateView(ViewID ID, object tag)
        {
        }

        /// <summary>
        /// On the destruction of the view.
        /// </summary>
        protected sealed override void OnApplicationDestroyView()
        {
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Wrapping creates the view items; before this runs and after unwrapping, both
            // properties are null.
            Connector = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxConnector);
            Interface = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxInterface);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Released when the controls are unwrapped, so the view no longer exposes items for
            // them.
            Connector = null;
            Interface = null;
        }

        #region INICSUModifyStructureView Members
        /// <summary>
        /// Set only by the wrap and unwrap overrides.
        /// </summary>
        public IListViewItem Connector { get; private set; }
        public IListViewItem Interface { get; private set; }

        #endregion
    }
}
