/*
 * Defines a named threshold entry that holds a read-only list of values.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.Umm
{
	internal interface IThresholdElement
	{
		string Id { get; set; }
		string GroupId { get; }
		ReadOnlyCollection<IThresholdValue> Values { get; }
}
}
