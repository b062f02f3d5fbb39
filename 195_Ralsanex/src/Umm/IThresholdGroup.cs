/*
 * Defines a visitable, identified group of threshold elements that may be read-only.
 */
using System.Collections.Generic;

namespace Ralsanex.Umm
{
	internal interface IThresholdGroup : IOpticalElement
	{
		string Id { get; set; }
		bool ReadOnly { get; }
		ICollection<IThresholdElement> Elements { get; }
	}
}
