/*
 * Adds a settable value kind to a threshold value.
 */
using Ralsanex.Umm;

namespace Ralsanex.Umm.Olts
{
	internal interface IOltsThresholdValue : IThresholdValue
	{
		OltsValueType ThresholdValueType { get; set; }
	}
}
