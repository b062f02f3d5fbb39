/*
 * Names the reflectance fail report columns; unlike the connector and splice fail reports, it adds
 * a trace direction column.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum ReflectanceFailReport
	{
		OtdrReflectanceFailEventNo,
		OtdrReflectanceFailFiberId,
		OtdrReflectanceFailLossdB,
		OtdrReflectanceFailWavelength,
		OtdrReflectanceFailComments,
		OtdrReflectanceFailTraceDirection
	}
}
