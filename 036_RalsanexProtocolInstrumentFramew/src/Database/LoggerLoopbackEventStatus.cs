/*
 * Loopback activated or released; LoopbackActivated is 0.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public enum LoggerLoopbackEventStatus
    {
        LoopbackActivated,
        LoopbackReleased
    }
}
