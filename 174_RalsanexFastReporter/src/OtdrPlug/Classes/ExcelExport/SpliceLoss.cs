/*
 * Names the splice loss columns: event count, fiber and wavelength, then per-event number, type,
 * comment, location, loss in both directions, average and delta, then direction and average splice
 * loss.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum SpliceLoss
	{
		OtdrSpliceLossNumberOfEvent,
		OtdrSpliceLossFiberId,
		OtdrSpliceLossWavelength,
		OtdrSpliceLossEventNumber,
		OtdrSpliceLossEventType,
		OtdrSpliceLossEventComment,
		OtdrSpliceLossEventLocation,
		OtdrSpliceLossEventLossAB,
		OtdrSpliceLossEventLossBA,
		OtdrSpliceLossEventAverage,
		OtdrSpliceLossEventDelta,
		OtdrSpliceLossDirection,
		OtdrSpliceLossAvgSpliceLoss
	}
}
