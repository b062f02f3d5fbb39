namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of ITrafficStreamIpv6InjectionEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(ITrafficStreamIpv6InjectionEvents), typeof(ITrafficStreamIpv6InjectionEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface ITrafficStreamIpv6InjectionEvents_Event
    {
    }
}
