/*
 * List view item that also takes maps from node strings to display strings and to integer indexes.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IMuxGridListViewItem : IListViewItem, IViewItem
	{
		void SetNodeToStringMap(Dictionary<string, string> nodeToStringMap);
		void SetNodeToIndexMap(Dictionary<string, int> nodeToIndexMap);
	}
}
