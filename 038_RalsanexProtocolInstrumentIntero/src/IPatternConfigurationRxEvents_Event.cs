namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IPatternConfigurationRxEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IPatternConfigurationRxEvents), typeof(IPatternConfigurationRxEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IPatternConfigurationRxEvents_Event
    {
    }
}
