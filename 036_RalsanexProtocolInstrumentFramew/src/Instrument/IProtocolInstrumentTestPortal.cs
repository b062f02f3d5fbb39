namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument
{
    /// <summary>
    /// The test portal of a protocol instrument, as the instrument hands it out; its control
    /// surface is ICtrlTestPortal.
    /// </summary>
    public interface IProtocolInstrumentTestPortal
    {
    }
}
