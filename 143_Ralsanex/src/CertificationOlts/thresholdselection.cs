/*
 * Threshold set choices as distinct bit values combined with bitwise OR; All holds all four.
 */
namespace Ralsanex.CertificationOlts
{
    public enum ThresholdSelection
	{
		None = 0,
		NetworkStandard = 1,
		CablingStandard = 2,
		PnpStandard = 4,
		BasicPowerMeter = 8,
		All = NetworkStandard | CablingStandard | PnpStandard | BasicPowerMeter
	}
}
