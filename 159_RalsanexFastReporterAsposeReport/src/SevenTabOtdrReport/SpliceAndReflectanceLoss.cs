/*
 * Numbers 15 column positions, 0x00 to 0x0e. Compared with SpliceLoss, the single event count is
 * split into splice and reflectance counts, shifting every shared column up by one, and an average
 * connector loss is added last.
 */
namespace Ralsanex.FastReporter.AsposeReports.SevenTabOtdrReport
{
    enum SpliceAndReflectanceLoss
    {
        OtdrSpliceAndReflectanceLossNumberOfSpliceEvent = 0x00,
        OtdrSpliceAndReflectanceLossNumberOfReflectanceEvent = 0x01,
        /// <summary>
        /// FiberID is 0x01 in SpliceLoss but 0x02 here because of the extra count.
        /// </summary>
        OtdrSpliceAndReflectanceLossFiberID = 0x02,
        OtdrSpliceAndReflectanceLossWavelength = 0x03,
        OtdrSpliceAndReflectanceLossEventNumber = 0x04,
        OtdrSpliceAndReflectanceLossEventType = 0x05,
        OtdrSpliceAndReflectanceLossEventComment = 0x06,
        OtdrSpliceAndReflectanceLossEventLocation = 0x07,
        OtdrSpliceAndReflectanceLossEventLossAB = 0x08,
        OtdrSpliceAndReflectanceLossEventLossBA = 0x09,
        OtdrSpliceAndReflectanceLossEventAverage = 0x0a,
        OtdrSpliceAndReflectanceLossEventDelta = 0x0b,
        OtdrSpliceAndReflectanceLossDirection = 0x0c,
        OtdrSpliceAndReflectanceAvgSpliceLoss = 0x0d,
        OtdrSpliceAndReflectanceAvgConnectorLoss = 0x0e
    }
}
