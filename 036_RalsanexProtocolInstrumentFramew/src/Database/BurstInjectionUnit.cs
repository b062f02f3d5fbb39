/*
 * Burst length measured in seconds or in frames; these are the keys of IBurstUnitContainer.Units.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public enum BurstInjectionUnit
    {
        Seconds,
        Frames
    }
}
