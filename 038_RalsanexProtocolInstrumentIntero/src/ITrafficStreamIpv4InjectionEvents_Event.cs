namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of ITrafficStreamIpv4InjectionEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(ITrafficStreamIpv4InjectionEvents), typeof(ITrafficStreamIpv4InjectionEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface ITrafficStreamIpv4InjectionEvents_Event
    {
    }
}
