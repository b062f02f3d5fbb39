/*
 * Has the same names as MatchedMeasurements in reverse order, so the ordinal values differ.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	public enum MatchedMeasurement
	{
		FullFileName,
		MeasurementId,
		MatchId
	}
}
