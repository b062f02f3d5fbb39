/*
 * Names the fiber characterization report columns in order.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum FiberCharacterizationReport
	{
		MatchId,
		FiberId,
		CableId,
		DistanceUnit,
		LocationA,
		LocationB,
		FiberType,
		/// <summary>
		/// The explicit 7 equals the implicit position after FiberType (6), so numbering stays
		/// continuous.
		/// </summary>
		PowerLossOtdrWavelengthN = 7,
		OrlabotdrWavelengthN,
		OrlbaotdrWavelengthN,
		DistanceOtdr,
		AttenuationOtdr
	}
}
