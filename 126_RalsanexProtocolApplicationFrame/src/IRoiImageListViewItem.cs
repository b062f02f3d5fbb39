/*
 * List view item that also takes regions of interest keyed by string.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IRoiImageListViewItem : IListViewItem, IViewItem
	{
		void SetRegionsOfInterest(Dictionary<string, RegionOfInterest> regions);
	}
}
