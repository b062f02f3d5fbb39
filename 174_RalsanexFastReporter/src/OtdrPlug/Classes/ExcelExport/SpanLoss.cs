/*
 * Names the span loss columns for each fiber and wavelength: both directions, average, and average
 * per km.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum SpanLoss
	{
		OtdrSpanLossFiberId,
		OtdrSpanLossWavelength,
		OtdrSpanLossAB,
		OtdrSpanLossBA,
		OtdrSpanLossAverage,
		OtdrSpanLossAveragePerKm
	}
}
