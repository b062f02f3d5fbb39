namespace Ralsanex.FastReporter.AsposeReports.FTTH
{
	#region Enum : FtthTableWestColumns

	/// <summary>
	/// Column names of the FTTH west table; the names must match the data table columns.
	/// </summary>
	internal enum FtthTableWestColumns
	{
		#region Enum Members

		/// <summary>
		/// Column representing "OLTS West File Name".
		/// </summary>
		OLTSWestFileName,

		/// <summary>
		/// Column representing "OLTS West Fiber ID".
		/// </summary>
		OLTSWestFiberID,

		/// <summary>
		/// Column representing "OLTS West Cable ID".
		/// </summary>
		OLTSWestCableID,

		/// <summary>
		/// Column representing "OLTS West Loss AB Wavelength".
		/// </summary>
		OLTSWestLossAB_Wavelength,

		/// <summary>
		/// Column representing "OLTS West Loss BA Wavelength".
		/// </summary>       
		OLTSWestLossBA_Wavelength,

		/// <summary>
		/// Column representing "OLTS West ORLAB Wavelength".
		/// </summary>
		OLTSWestORLAB_Wavelength,

		/// <summary>
		/// Column representing "OLTS West ORLBA Wavelength".
		/// </summary>
		OLTSWestORLBA_Wavelength,

		/// <summary>
		/// Column representing "OLTS West Fiber Length".
		/// </summary>
		OLTSWestFiberLength,

		/// <summary>
		/// Column representing "OLTS West Loss Threshold Wavelength".
		/// </summary>
		OLTSWestLossThreshold_Wavelength,

		/// <summary>
		/// Column representing "OLTS West ORL Threshold Wavelength".
		/// </summary>
		OLTSWestORLThreshold_Wavelength,

		/// <summary>
		/// Wavelength of the west measurement.
		/// </summary>
		OLTSWestWavelength,

		/// <summary>
		/// Distance unit of the west measurement.
		/// </summary>
		OLTSWestDistanceUnit
		#endregion Enum Members
	}

	#endregion
}
