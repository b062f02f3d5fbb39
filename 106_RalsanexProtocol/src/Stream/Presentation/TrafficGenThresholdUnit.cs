/*
 * Threshold units, each pinned to an explicit, non-contiguous numeric value.
 */
namespace Ralsanex.Protocol.Stream.Presentation
{
    public enum TrafficGenThresholdUnit
    {
        ThresholdUnitCount = 1,
        ThresholdUnitRate = 2,
        ThresholdUnitBps = 3,
        ThresholdUnitPercent = 21,
    }
}
