/*
 * Direction of a measurement: from A to B, B to A, or both ways.
 */
namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public enum MeasureDirection
    {
        AB,
        BA,
        Bidir
    }
}
