/*
 * A named List of IMuxGridNode items that adds no members of its own.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.UI
{
	public sealed class MuxGridNodeList : List<IMuxGridNode>
	{
	}
}
