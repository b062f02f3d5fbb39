/*
 * Names the span fail report columns: fiber, direction, wavelength, loss and comment.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum SpanFailReport
	{
		OtdrSpanFailFiberId,
		OtdrSpanFailDirection,
		OtdrSpanFailWavelength,
		OtdrSpanFailLoss,
		OtdrSpanFailComment
	}
}
