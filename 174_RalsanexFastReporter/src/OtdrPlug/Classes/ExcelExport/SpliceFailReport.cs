/*
 * Names the splice fail report columns: event number, fiber, loss in dB, wavelength and comments.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum SpliceFailReport
	{
		OtdrSpliceFailEventNo,
		OtdrSpliceFailFiberId,
		OtdrSpliceFailLossdB,
		OtdrSpliceFailWavelength,
		OtdrSpliceFailComments
	}
}
