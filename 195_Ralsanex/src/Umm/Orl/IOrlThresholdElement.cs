/*
 * Adds a single threshold value named Orl to the base threshold element.
 */
using Ralsanex.Umm;

namespace Ralsanex.Umm.Orl
{
	internal interface IOrlThresholdElement : Ralsanex.Umm.Olts.IOltsThresholdElement
	{
		IThresholdValue Orl { get; }
	}
}
