/*
 * Numbers 13 splice columns, 0x00 to 0x0c: an event count, fiber and wavelength, event number,
 * type, comment and location, AB and BA loss, average, delta, direction and average splice loss.
 */
namespace Ralsanex.FastReporter.AsposeReports.SevenTabOtdrReport
{
    enum SpliceLoss
    {
        OtdrSpliceLossNumberOfEvent = 0x00,
        OtdrSpliceLossFiberID = 0x01,
        OtdrSpliceLossWavelength = 0x02,
        OtdrSpliceLossEventNumber = 0x03,
        OtdrSpliceLossEventType = 0x04,
        OtdrSpliceLossEventComment = 0x05,
        OtdrSpliceLossEventLocation = 0x06,
        OtdrSpliceLossEventLossAB = 0x07,
        OtdrSpliceLossEventLossBA = 0x08,
        OtdrSpliceLossEventAverage = 0x09,
        OtdrSpliceLossEventDelta = 0x0a,
        OtdrSpliceLossDirection = 0x0b,
        OtdrSpliceLossAvgSpliceLoss = 0x0c,
    }
}
