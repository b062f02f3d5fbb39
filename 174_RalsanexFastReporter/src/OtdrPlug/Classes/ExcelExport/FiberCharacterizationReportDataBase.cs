/*
 * Lists three table names for the fiber characterization report database.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum FiberCharacterizationReportDataBase
	{
		FiberCharacterizationReport,
		MatchIdList,
		MatchedMeasurements
	}
}
