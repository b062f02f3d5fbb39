namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of ITrafficStreamInjectionEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(ITrafficStreamInjectionEvents), typeof(ITrafficStreamInjectionEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface ITrafficStreamInjectionEvents_Event
    {
    }
}
