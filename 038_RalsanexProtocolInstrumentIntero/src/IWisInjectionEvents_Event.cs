namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IWisInjectionEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IWisInjectionEvents), typeof(IWisInjectionEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IWisInjectionEvents_Event
    {
    }
}
