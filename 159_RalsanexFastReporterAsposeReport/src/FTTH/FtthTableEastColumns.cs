namespace Ralsanex.FastReporter.AsposeReports.FTTH
{
	#region Enum : FtthTableEastColumns

	/// <summary>
	/// Column names of the FTTH east table; the names must match the data table columns.
	/// </summary>
	internal enum FtthTableEastColumns
	{
		#region Enum Members

		/// <summary>
		/// Column representing "OLTS East File Name".
		/// </summary>
		OLTSEastFileName,

		/// <summary>
		/// Column representing "OLTS East Fiber ID".
		/// </summary>
		OLTSEastFiberID,

		/// <summary>
		/// Column representing "OLTS East Cable ID".
		/// </summary>
		OLTSEastCableID,

		/// <summary>
		/// Column representing "OLTS East Loss AB Wavelength".
		/// </summary>
		OLTSEastLossAB_Wavelength,

		/// <summary>
		/// Column representing "OLTS East Loss BA Wavelength".
		/// </summary>       
		OLTSEastLossBA_Wavelength,

		/// <summary>
		/// Column representing "OLTS East ORLAB Wavelength".
		/// </summary>
		OLTSEastORLAB_Wavelength,

		/// <summary>
		/// Column representing "OLTS East ORLBA Wavelength".
		/// </summary>
		OLTSEastORLBA_Wavelength,

		/// <summary>
		/// Column representing "OLTS East Fiber Length".
		/// </summary>
		OLTSEastFiberLength,

		/// <summary>
		/// Column representing "OLTS East Loss Threshold Wavelength".
		/// </summary>
		OLTSEastLossThreshold_Wavelength,

		/// <summary>
		/// Column representing "OLTS East ORL Threshold Wavelength".
		/// </summary>
		OLTSEastORLThreshold_Wavelength,

		/// <summary>
		/// Wavelength of the east measurement.
		/// </summary>
		OLTSEastWavelength,

		/// <summary>
		/// Distance unit of the east measurement.
		/// </summary>
		OLTSEastDistanceUnit

		#endregion Enum Members
	}

	#endregion
}
