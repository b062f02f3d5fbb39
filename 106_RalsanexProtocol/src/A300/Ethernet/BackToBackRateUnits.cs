/*
 * Defines four sets of rate units for back-to-back settings, each starting with Mbps = 0 and
 * Percent = 1, and an enum naming which set applies.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
	public enum BackToBackAllRateUnit
	{
		Mbps = 0,
		Percent = 1,
		Fburst = 2,
		Gbps = 3
	}

	public enum BackToBackBasePlusFburstRateUnit
	{
		Mbps = 0,
		Percent = 1,
		Fburst = 2
	}

	public enum BackToBackBasePlusGbpsRateUnit
	{
		Mbps = 0,
		Percent = 1,
		/// <summary>
		/// Gbps is 2 here but 3 in BackToBackAllRateUnit, so a unit cannot be carried between these
		/// enums by its number.
		/// </summary>
		Gbps = 2
	}

	public enum BackToBackBaseRateUnit
	{
		Mbps = 0,
		Percent = 1
	}

	public enum BackToBackRateUnitType
	{
		BaseRateUnits = 0,
		BaseRateUnitsPlusburst = 1,
		BaseRateUnitPlusGbps = 2,
		AllRateUnits = 3
	}
}
