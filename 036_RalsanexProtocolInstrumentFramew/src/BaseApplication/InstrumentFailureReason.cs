/*
 * Reasons passed to IInstrumentFailureListener.Notify; HighTemperature is the only value.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public enum InstrumentFailureReason
    {
        HighTemperature
    }
}
