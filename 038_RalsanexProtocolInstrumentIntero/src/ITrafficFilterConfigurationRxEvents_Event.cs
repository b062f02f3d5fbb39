namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of ITrafficFilterConfigurationRxEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(ITrafficFilterConfigurationRxEvents), typeof(ITrafficFilterConfigurationRxEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface ITrafficFilterConfigurationRxEvents_Event
    {
    }
}
