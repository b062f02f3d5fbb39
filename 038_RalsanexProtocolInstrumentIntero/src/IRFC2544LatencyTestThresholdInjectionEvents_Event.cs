namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IRFC2544LatencyTestThresholdInjectionEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IRFC2544LatencyTestThresholdInjectionEvents), typeof(IRFC2544LatencyTestThresholdInjectionEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IRFC2544LatencyTestThresholdInjectionEvents_Event
    {
    }
}
