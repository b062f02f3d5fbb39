/*
 * Single or continuous burst; the mode type of the alarm and error burst fields.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public enum BurstInjectionMode
    {
        SingleBurst,
        ContinuousBurst
    }
}
