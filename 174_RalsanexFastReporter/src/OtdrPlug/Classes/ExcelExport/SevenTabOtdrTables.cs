/*
 * Lists the fifteen tables of the seven-tab OTDR report. Each one shares its name with a column
 * enum declared in this namespace.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	public enum SevenTabOtdrTables
	{
		CableInformation,
		MeasurementInformation,
		MacrobendTolerance,
		OtdrApplicationThreshold,
		LengthWavelength,
		Reflectance,
		SpliceLoss,
		SpliceAndReflectanceLoss,
		SpanLoss,
		ConnectorFailReport,
		SpliceFailReport,
		ReflectanceFailReport,
		OtdrSectionTable,
		SpanFailReport,
		FiberSectionFailReport
	}
}
