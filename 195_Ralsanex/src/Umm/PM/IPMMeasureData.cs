/*
 * Describes measure data that exposes min, max, power, reference, loss and referenced-power
 * readings, plus the mode used.
 */
using Ralsanex.Umm.Olts;
using Ralsanex.Umm;

namespace Ralsanex.Umm.PM
{
	internal interface IPMMeasureData : Ralsanex.Umm.Olts.IOltsMeasureData
	{
		IPowerValue Min { get; }
		IPowerValue Max { get; }
		IPowerValue Power { get; }
		IPowerValue Reference { get; }
		IPowerValue InsertionLoss { get; }
		IPowerValue ReferencedPower { get; }
		PMMeasureMode Mode { get; }
	}
}
