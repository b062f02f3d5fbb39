/*
 * Application view content that also exposes one read-only list view item.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
	public interface ITopologyModifyStructureView : IApplicationViewContent
	{
		IListViewItem Topology { get; }
	}
}
