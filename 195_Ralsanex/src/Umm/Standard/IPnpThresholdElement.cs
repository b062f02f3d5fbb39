/*
 * Threshold element that adds attenuation and module loss limits.
 */
using Ralsanex.Umm;

namespace Ralsanex.Umm.Standard
{
	internal interface IPnpThresholdElement : Ralsanex.Umm.Olts.IOltsThresholdElement
	{
		IThresholdValue Attenuation { get; }
		IThresholdValue ModuleLoss { get; }
	}
}
