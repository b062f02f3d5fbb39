namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IProtocolInstrumentEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IProtocolInstrumentEvents), typeof(IProtocolInstrumentEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IProtocolInstrumentEvents_Event
    {
        event IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler NotifyFwUpdateProgress;
        event IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler NotifyPwUpUpdateProgress;
        event IProtocolInstrumentEvents_NotifyResumeUpdateProgressEventHandler NotifyResumeUpdateProgress;
    }
}
