/*
 * Threshold element for a fiber code and wavelength; its displayed power unit can be set, but its
 * persisted unit cannot.
 */
using Ralsanex.Umm;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Umm.Olts
{
	internal interface IOltsThresholdElement : IThresholdElement
	{
		FiberCode FiberCode { get; set; }
		double Wavelength { get; set; }
		PowerUnit PersistedPowerUnit { get; }
		PowerUnit DisplayedPowerUnit { get; set; }
	}
}
