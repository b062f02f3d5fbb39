/*
 * Threshold element that adds attenuation, connector loss and splice loss limits.
 */
using Ralsanex.Umm;

namespace Ralsanex.Umm.Standard
{
	internal interface ICablingThresholdElement : Ralsanex.Umm.Olts.IOltsThresholdElement
	{
		IThresholdValue Attenuation { get; }
		IThresholdValue ConnectorLoss { get; }
		IThresholdValue SpliceLoss { get; }
	}
}
