namespace Ralsanex.FastReporter.AsposeReports.FiberCharacterizationExcelReport
{
	#region Enum : MatchedMeasurements

	/// <summary>
	/// Columns of the matched measurements table, linking a match ID to its measurement files.
	/// </summary>
	public enum MatchedMeasurements
	{
		#region Enum Members

		/// <summary>
		/// Match identification number.
		/// </summary>
		MatchID,

		/// <summary>
		/// Measurement identification number.
		/// </summary>
		MeasurementID,

		/// <summary>
		/// Full file name of the measurement.
		/// </summary>
		FullFileName

		#endregion
	}

	#endregion
}
