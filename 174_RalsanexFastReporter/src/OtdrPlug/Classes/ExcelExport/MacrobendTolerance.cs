/*
 * Names the macrobend columns: two wavelengths and a tolerance.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum MacrobendTolerance
	{
		OtdrMacrobendWavelength1,
		OtdrMacrobendWavelength2,
		OtdrMacrobendTolerance
	}
}
