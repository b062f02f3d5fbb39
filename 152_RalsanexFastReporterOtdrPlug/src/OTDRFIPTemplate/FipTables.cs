/*
 * Names three probe tables, valued 0, 1 and 2 in order.
 */
namespace Ralsanex.FastReporter.OtdrPlug.OTDRFIPTemplate
{
	public enum FipTables
	{
		ProbeGeneralInformationTable,
		ProbeResultTable,
		ProbeMeasurementTable
	}
}
