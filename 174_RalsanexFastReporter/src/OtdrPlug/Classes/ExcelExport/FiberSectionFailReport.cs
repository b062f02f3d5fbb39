/*
 * Names the six fiber section fail report columns, including direction and attenuation.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum FiberSectionFailReport
	{
		FiberSectionFailFiberId,
		FiberSectionFailSectionNo,
		FiberSectionFailDirection,
		FiberSectionFailWavelength,
		FiberSectionFailAttenuation,
		FiberSectionFailComment
	}
}
