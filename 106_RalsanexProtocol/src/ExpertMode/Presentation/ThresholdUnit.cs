/*
 * Lists the threshold units in declaration order, from ThresholdUnitSecond as 0 to
 * ThresholdUnitPpm as 4.
 */
namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public enum ThresholdUnit
    {
        ThresholdUnitSecond,
        ThresholdUnitCount,
        ThresholdUnitRate,
        ThresholdUnitBps,
        ThresholdUnitPpm,
    }
}
