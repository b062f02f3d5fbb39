using System;
namespace Ralsanex.FastReporter.CDPlug.Classes.ExcelExport
{
	/// <summary>
	/// FibreCharacterizationReportDataBase contains the table names of the database used for Fibre Characterization Report.
	/// </summary>
	public enum FiberCharacterizationReportDataBase
	{
		/// <summary>
		/// FiberCharacterizationReport.
		/// </summary>
		FiberCharacterizationReport,
		/// <summary>
		/// MatchIdList.
		/// </summary>
		MatchIdList,
		/// <summary>
		/// MatchedMeasurements.
		/// </summary>
		MatchedMeasurements
	}

	/// <summary>
	/// GoogleSpecialFibreCharacterizationReportDataBase contains the table names of the database used for Fibre Characterization Report.
	/// </summary>
	internal enum GoogleSpecialFiberCharacterizationReportDatabase
	{
		/// <summary>
		/// GoogleSpecialFiberCharacterizationReport.
		/// </summary>
		GoogleSpecialFiberCharacterizationReport,
		/// <summary>
		/// MatchIdListAll.
		/// </summary>
		MatchIdListAll,
		/// <summary>
		/// MatchedMeasurement.
		/// </summary>
		MatchedMeasurement,
		/// <summary>
		/// EventTableInformation.
		/// </summary>
		EventTableInformation
	}

	/// <summary>
	/// FibreCharacterizationReport contains the column names of the FibreCharacterizationReport table used by the reporting services.
	/// </summary>
	public enum FiberCharacterizationReport
	{
		/// <summary>
		/// Member names are the column names of the report table, and templates bind to them by
		/// name; renaming a member renames a column.
		/// </summary>
		MatchId,
		FiberId,
		CableId,
		DistanceUnit,
		LocationA,
		LocationB,
		FiberType,
		Lambda0,
		Lambda0Slope,
		Lambda0SlopeCoefficient,
		DispersionAt1550,
		DispersionCoefficientAt1550,
		Lambda0SlopeStatus,
		Lambda0SlopeCoefficientStatus,
		DispersionAt1550Status,
		DispersionCoefficientAt1550Status,
		DistanceCd
	}

	/// <summary>
	/// GoogleSpecialFiberCharacterizationReport contains the column names of the GoogleSpecialFiberCharacterizationReport table used by the reporting services.
	/// </summary>
	public enum GoogleSpecialFiberCharacterizationReport
	{
		/// <summary>
		/// Column names for the special report table. AB and Ba suffixes mark the two measurement
		/// directions, and each Verdict column pairs with the value before it.
		/// </summary>
		FiberId,
		UniqueId,
		Identifier,
		MatchId,
		CableId,
		JobId,
		Wavelength,
		LocationA,
		DistanceUnitA,
		LocationB,
		DistanceUnitB,
		OperatorA,
		OperatorB,
		OilabWavelengthN,
		OilabWavelengthNVerdict,
		OilbaWavelengthN,
		OilbaWavelengthNVerdict,
		OrlabWavelengthN,
		OrlabWavelengthNVerdict,
		OrlbaWavelengthN,
		OrlbaWavelengthNVerdict,
		MeasuredlengthAB,
		MeasuredlengthABVerdict,
		MeasuredlengthBa,
		MeasuredlengthBaVerdict,
		AttenuationOtdrab,
		AttenuationOtdrabVerdict,
		AttenuationOtdrba,
		AttenuationOtdrbaVerdict,
		CDDelayAB,
		CDDelayABVerdict,
		CDDelayABSignificant,
		CDDelayBa,
		CDCoefficientAB,
		CDCoefficientABVerdict,
		CDCoefficientABSignificant,
		CDCoefficientBa,
		PmdDelayAB,
		PmdDelayABVerdict,
		PmdDelayABSignificant,
		PmdDelayBa,
		PmdCoefficientAB,
		PmdCoefficientABVerdict,
		PmdCoefficientABSignificant,
		PmdCoefficientBa,
		TraceFilename,
		TestDate
	}

	/// <summary>
	/// MatchIdList contains the column names of the MatchIdList table used by the reporting services.
	/// </summary>
	public enum MatchIdList
	{
		/// <summary>
		/// Column names of the MatchIdList table.
		/// </summary>
		Id,
		MatchId,
		FiberId
	}

	/// <summary>
	/// Same columns as MatchIdList in a different order, used by the special report database.
	/// </summary>
	public enum MatchIdListAll
	{
		/// <summary>
		/// Id.
		/// </summary>
		Id,
		/// <summary>
		/// FiberId.
		/// </summary>
		FiberId,
		/// <summary>
		/// MatchId.
		/// </summary>
		MatchId
	}

	/// <summary>
	/// MatchedMeasurements contains the column names of the MatchedMeasurements table used by the reporting services.
	/// </summary>
	public enum MatchedMeasurements
	{
		/// <summary>
		/// Column names of the MatchedMeasurements table.
		/// </summary>
		MatchId,
		MeasurementId,
		FullFileName
	}

	/// <summary>
	/// Same columns as MatchedMeasurements in reverse order, for the special report database's
	/// MatchedMeasurement table.
	/// </summary>
	public enum MatchedMeasurement
	{
		FullFileName,
		MeasurementId,
		MatchId
	}

	/// <summary>
	/// Event Table Information.
	/// </summary>
	public enum EventTableInformation
	{
		/// <summary>
		/// Column names for the event table in the special report; AB and Ba again mark direction,
		/// and each Verdict follows its value.
		/// </summary>
		Type,
		UniqueId,
		MeasurementId,
		Number,
		SsNumber,
		LengthAB,
		LengthBa,
		AvgAtt,
		AvgAttVerdict,
		AvgLoss,
		AvgLossVerdict,
		Cumul,
		LossAB,
		LossABVerdict,
		LossBa,
		LossBaVerdict,
		Description
	}
}
