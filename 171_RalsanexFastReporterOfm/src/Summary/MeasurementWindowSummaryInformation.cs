/*
 * Declares an empty internal class that holds no data or behavior.
 */
namespace Ralsanex.FastReporter.Ofm.Summary
{
    internal class MeasurementWindowSummaryInformation
    {
    }
}
