namespace Ralsanex.FastReporter.AsposeReports
{
	#region Interface : IFillExcelSheets

	/// <summary>
	/// Implemented by each report type that fills a workbook.
	/// </summary>
	internal interface IFillExcelSheets
    {
		#region Instance Methods

		/// <summary>
		/// Fills the excel workbook.
		/// </summary>
		void Fill();

		#endregion
	}

	#endregion
}
