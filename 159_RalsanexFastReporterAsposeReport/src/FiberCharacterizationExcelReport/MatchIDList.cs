namespace Ralsanex.FastReporter.AsposeReports.FiberCharacterizationExcelReport
{
	#region Enum : MatchIDList

	/// <summary>
	/// Columns that are needed to display the data in the FCT ExcelSheet
	/// </summary>
	public enum MatchIDList
	{
		#region Enum Members

		/// <summary>
		/// Primary key.
		/// </summary>
		ID,

		/// <summary>
		/// Match identification number.
		/// </summary>
		MatchID,

		/// <summary>
		/// ID of the fiber.
		/// </summary>
		FiberID
		#endregion Enum Members
	}

	#endregion
}
