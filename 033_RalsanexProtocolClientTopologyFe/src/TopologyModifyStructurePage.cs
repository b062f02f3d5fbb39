/*
 * Page that hosts the topology selection control and exposes that control's list item as the
 * view's Topology, passing wrapping and unwrapping straight through to it.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
namespace Ralsanex.Protocol.Client.TopologyFeature
{
    public partial class TopologyModifyStructurePage : ApplicationPage, ITopologyModifyStructureView
    {
        public TopologyModifyStructurePage()
        {
            InitializeComponent();
        }

        protected override void OnApplicationCreateView(ViewID ID, object tag)
        { }
        protected override void OnApplicationDestroyView()
        { }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            m_topologySelectionAppControl.WrapControlsInViewItems(applicationUIFactory);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            m_topologySelectionAppControl.UnwrapControlsFromViewItems();
        }

        #region ITopologyModifyStructureView

        /// <summary>
        /// Null until the page's controls are wrapped, and null again after they are unwrapped,
        /// because it returns the child control's current list item.
        /// </summary>
        public IListViewItem Topology
        {
            get { return m_topologySelectionAppControl.Topology; }
        }

        #endregion
    }
}
