namespace Ralsanex.FastReporter.AsposeReports.FiberCharacterizationExcelReport
{
	#region Enum : FiberCharacterizationReport

	/// <summary>
	/// Columns that are in the Database that should be evaluated
	/// </summary>
	internal enum FiberCharacterizationReport
	{
		#region Enum Members

		/// <summary>
		/// Unique identification number.
		/// </summary>
		MatchID,

		/// <summary>
		/// Id of the Fiber.
		/// </summary>
		FiberID,

		/// <summary>
		/// Id of the Cable.
		/// </summary>
		CableID,

		/// <summary>
		/// Unit of the distance.
		/// </summary>
		DistanceUnit,

		/// <summary>
		/// Location A of the Fiber.
		/// </summary>
		LocationA,

		/// <summary>
		/// Location B of the Fiber.
		/// </summary>
		LocationB,

		/// <summary>
		/// Fiber type of the Fiber.
		/// </summary>
		FiberType,

		/// <summary>
		/// Power wavelength.
		/// </summary>
		PowerWavelength,

		/// <summary>
		/// Power loss wavelength of OLTS.
		/// </summary>
		PowerLossOLTSWavelength,

		/// <summary>
		/// ORL AB value wavelength.
		/// </summary>
		ORLABWavelength,

		/// <summary>
		/// ORL BA value wavelength.
		/// </summary>
		ORLBAWavelength,

		/// <summary>
		/// ORL AB wavelength from OLTS.
		/// </summary>
		ORLABOLTSWavelength,

		/// <summary>
		/// ORL BA wavelength from OLTS.
		/// </summary>
		ORLBAOLTSWavelength,

		/// <summary>
		/// Distance from OLTS.
		/// </summary>
		DistanceOLTS,

		/// <summary>
		/// Attenuation from OLTS.
		/// </summary>
		AttenuationOLTS,

		/// <summary>
		/// Power loss wavelength from OTDR.
		/// </summary>
		PowerLossOTDRWavelength,

		/// <summary>
		/// ORL AB wavelength from OTDR.
		/// </summary>
		ORLABOTDRWavelength,

		/// <summary>
		/// ORL BA wavelength from OTDR.
		/// </summary>
		ORLBAOTDRWavelength,

		/// <summary>
		/// Distance from OTDR.
		/// </summary>
		DistanceOTDR,

		/// <summary>
		/// Attenuation from OTDR.
		/// </summary>
		AttenuationOTDR,

		/// <summary>
		/// Lambda0 value.
		/// </summary>
		Lambda0,

		/// <summary>
		/// Lambda0 slope value.
		/// </summary>
		Lambda0Slope,

		/// <summary>
		/// Lambda0 slope coefficient.
		/// </summary>
		Lambda0SlopeCoefficient,


		/// <summary>
		/// Dispersion at the 1550 nm wavelength.
		/// </summary>
		DispersionAt1550,

		/// <summary>
		/// Dispersion coefficient at the 1550 nm wavelength.
		/// </summary>
		DispersionCoefficientAt1550,

		/// <summary>
		/// PMD Delay value.
		/// </summary>
		PMDDelay,

		/// <summary>
		/// PMD Coefficient value.
		/// </summary>
		PMDCoefficient,

		/// <summary>
		/// PMD second order delay value.
		/// </summary>
		PMD2ndOrderDelay,

		/// <summary>
		/// PMD second order coefficient value.
		/// </summary>
		PMD2ndOrderCoefficient

		#endregion
	}

	#endregion
}
