namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IRFC2544FrameLossTestThresholdInjectionEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IRFC2544FrameLossTestThresholdInjectionEvents), typeof(IRFC2544FrameLossTestThresholdInjectionEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IRFC2544FrameLossTestThresholdInjectionEvents_Event
    {
    }
}
