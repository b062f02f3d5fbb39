/*
 * Defines the columns of a special fiber characterization report, and the tables that make up its
 * data set. The columns cover identifiers, both ends, per-wavelength figures in each direction,
 * measured length, attenuation, CD and PMD delays and coefficients, trace file names and the test
 * date. Many values carry Verdict and Significant companions, but the B to A CD and PMD entries
 * carry neither.
 */
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum GoogleSpecialFiberCharacterizationReport
	{
		FiberId,
		MatchId,
		UniqueId,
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
		OilabWavelengthNSignificant,
		OilbaWavelengthN,
		OilbaWavelengthNVerdict,
		OilbaWavelengthNSignificant,
		OrlabWavelengthN,
		OrlabWavelengthNVerdict,
		OrlabWavelengthNSignificant,
		OrlbaWavelengthN,
		OrlbaWavelengthNVerdict,
		OrlbaWavelengthNSignificant,
		MeasuredlengthAB,
		MeasuredlengthABVerdict,
		MeasuredlengthABSignificant,
		MeasuredlengthBA,
		MeasuredlengthBAVerdict,
		MeasuredlengthBASignificant,
		AttenuationOtdrab,
		AttenuationOtdrabVerdict,
		AttenuationOtdrabSignificant,
		AttenuationOtdrba,
		AttenuationOtdrbaVerdict,
		AttenuationOtdrbaSignificant,
		CDDelayAB,
		CDDelayABVerdict,
		CDDelayBA,
		CDCoefficientAB,
		CDCoefficientABVerdict,
		CDCoefficientABSignificant,
		CDCoefficientBA,
		PmdDelayAB,
		PmdDelayABVerdict,
		PmdDelayBA,
		PmdCoefficientAB,
		PmdCoefficientABVerdict,
		PmdCoefficientABSignificant,
		PmdCoefficientBA,
		TraceFilename,
		SsTraceFilenameA,
		SsTraceFilenameB,
		TestDate
	}
	/// <summary>
	/// Lists six tables, named to match the MatchIdListAll, MatchedMeasurement,
	/// EventTableInformation and Ss event table enums in this namespace.
	/// </summary>
	internal enum GoogleSpecialFiberCharacterizationReportDatabase
	{
		GoogleSpecialFiberCharacterizationReport,
		MatchIdListAll,
		MatchedMeasurement,
		EventTableInformation,
		SsEventTableInformationA,
		SsEventTableInformationB
	}
}
