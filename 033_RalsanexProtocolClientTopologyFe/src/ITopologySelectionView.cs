/*
 * Exposes one read-only list view item and, unlike ITopologyModifyStructureView, extends no
 * interface.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
	public interface ITopologySelectionView
	{
		IListViewItem Topology { get; }
	}
}
