/*
 * Control that shows a topology label over a flow panel. Once its controls are wrapped, it exposes
 * a TopologyListViewItem over that panel as its Topology, which is null outside a wrap.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
namespace Ralsanex.Protocol.Client.TopologyFeature
{
    public partial class TopologySelectionAppControl : ApplicationControl, ITopologySelectionView
    {
        private IListViewItem m_topologyListViewItem;
        /// <summary>
        /// Created once in the constructor and reused by every list item built on wrap, so the
        /// group outlives wrap and unwrap cycles.
        /// </summary>
        private readonly CheckableRadioGroup m_checkableRadioGroup;

        public TopologySelectionAppControl()
        {
            InitializeComponent();
            m_checkableRadioGroup = new CheckableRadioGroup();
        }

        #region ApplicationControl

        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            m_topologyListViewItem = new TopologyListViewItem(m_checkableRadioGroup, m_topologyFlowPanel);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            m_topologyListViewItem = null;
        }

        #endregion

        public IListViewItem Topology
        {
            get
            {
                return m_topologyListViewItem;
            }
        }
    }
}
