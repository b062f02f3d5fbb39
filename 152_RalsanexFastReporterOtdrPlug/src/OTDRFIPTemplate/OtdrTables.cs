/*
 * Eight table identifiers; the last three share FipTables names but have values 5 to 7.
 */
namespace Ralsanex.FastReporter.OtdrPlug.OTDRFIPTemplate
{
	public enum OtdrTables
	{
		OtdrGeneralInformation,
		OtdrMeasurementInformation,
		OtdrThreshold,
		OtdrEventInformationTable,
		OtdrprobeMatchId,
		ProbeGeneralInformationTable,
		ProbeResultTable,
		ProbeMeasurementTable
	}
}
