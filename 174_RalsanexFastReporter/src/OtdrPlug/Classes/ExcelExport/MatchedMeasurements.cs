namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	/// <summary>
	/// Names the matched measurement columns, with MatchId first (0) and FullFileName last (2).
	/// </summary>
	public enum MatchedMeasurements
	{
		MatchId,
		MeasurementId,
		FullFileName
	}
}
