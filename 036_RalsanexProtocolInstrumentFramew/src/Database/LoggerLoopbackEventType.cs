/*
 * Line or payload loopback, with LineLoopback at 0.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public enum LoggerLoopbackEventType
    {
        LineLoopback,
        PayloadLoopback
    }
}
