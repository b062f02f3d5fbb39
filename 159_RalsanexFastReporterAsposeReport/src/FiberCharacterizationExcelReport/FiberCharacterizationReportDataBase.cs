namespace Ralsanex.FastReporter.AsposeReports.FiberCharacterizationExcelReport
{
	#region Enum : FiberCharacterizationReportDataBase

	/// <summary>
	/// Database tables that are necessary to populate the Fiber Characterization report
	/// </summary>
	internal enum FiberCharacterizationReportDataBase
	{
		#region Enum Members

		/// <summary>
		/// Table name for the Fiber Characterization report table.
		/// </summary>
		FiberCharacterizationReport,

		/// <summary>
		/// Table name for the match ID list table.
		/// </summary>
		MatchIDList,

		/// <summary>
		/// Table name for the match measurements table.
		/// </summary>
		MatchedMeasurements

		#endregion
	}

	#endregion
}
