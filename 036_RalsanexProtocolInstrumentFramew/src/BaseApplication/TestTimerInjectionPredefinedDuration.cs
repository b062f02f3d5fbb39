/*
 * Preset durations, prefixed with underscores because identifiers cannot start with a digit;
 * UserDefined is last, at value 7.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public enum TestTimerInjectionPredefinedDuration
    {
        _15Minutes,
        _1Hour,
        _2Hours,
        _4Hours,
        _6Hours,
        _12Hours,
        _24Hours,
        UserDefined
    }
}
