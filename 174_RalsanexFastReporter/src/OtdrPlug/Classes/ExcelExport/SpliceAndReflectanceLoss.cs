/*
 * Extends the SpliceLoss columns. Two event counts (splice, then reflectance) lead, then the same
 * fiber, wavelength and per-event columns follow, shifted by one, so FiberId is 2 here but 1 in
 * SpliceLoss. An average connector loss column comes after the average splice loss.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum SpliceAndReflectanceLoss
	{
		OtdrSpliceAndReflectanceLossNumberOfSpliceEvent,
		OtdrSpliceAndReflectanceLossNumberOfReflectanceEvent,
		OtdrSpliceAndReflectanceLossFiberId,
		OtdrSpliceAndReflectanceLossWavelength,
		OtdrSpliceAndReflectanceLossEventNumber,
		OtdrSpliceAndReflectanceLossEventType,
		OtdrSpliceAndReflectanceLossEventComment,
		OtdrSpliceAndReflectanceLossEventLocation,
		OtdrSpliceAndReflectanceLossEventLossAB,
		OtdrSpliceAndReflectanceLossEventLossBA,
		OtdrSpliceAndReflectanceLossEventAverage,
		OtdrSpliceAndReflectanceLossEventDelta,
		OtdrSpliceAndReflectanceLossDirection,
		OtdrSpliceAndReflectanceAvgSpliceLoss,
		OtdrSpliceAndReflectanceAvgConnectorLoss
	}
}
