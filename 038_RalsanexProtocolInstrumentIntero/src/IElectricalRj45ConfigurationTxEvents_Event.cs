namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IElectricalRj45ConfigurationTxEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IElectricalRj45ConfigurationTxEvents), typeof(IElectricalRj45ConfigurationTxEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IElectricalRj45ConfigurationTxEvents_Event
    {
    }
}
