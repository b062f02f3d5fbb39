/*
 * Threshold element with four limits: minimum referenced power, minimum power, maximum loss and
 * attenuation.
 */
using Ralsanex.Umm;

namespace Ralsanex.Umm.PM
{
	internal interface IPMThresholdElement : Ralsanex.Umm.Olts.IOltsThresholdElement
	{
		IThresholdValue MinimumReferencedPower { get; }
		IThresholdValue MinimumPower { get; }
		IThresholdValue MaximumLoss { get; }
		IThresholdValue Attenuation { get; }
	}
}
