namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of the 8100G3 instrument's IProtocolInstrumentEvents (firmware and power-up update
    /// progress) as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IProtocolInstrumentEvents), typeof(IProtocolInstrumentEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IProtocolInstrumentEvents_Event
    {
        event IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler NotifyFwUpdateProgress;
        event IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler NotifyPwUpUpdateProgress;
    }
}
