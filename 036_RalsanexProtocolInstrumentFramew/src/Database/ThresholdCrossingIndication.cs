/*
 * None is 0, distinct from NotCrossed at 1 and Crossed at 2.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public enum ThresholdCrossingIndication
    {
        None,
        NotCrossed,
        Crossed
    }
}
