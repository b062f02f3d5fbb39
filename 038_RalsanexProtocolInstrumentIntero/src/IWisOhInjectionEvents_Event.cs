namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IWisOhInjectionEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IWisOhInjectionEvents), typeof(IWisOhInjectionEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IWisOhInjectionEvents_Event
    {
    }
}
