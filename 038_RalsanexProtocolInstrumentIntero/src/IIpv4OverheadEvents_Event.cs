namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IIpv4OverheadEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IIpv4OverheadEvents), typeof(IIpv4OverheadEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IIpv4OverheadEvents_Event
    {
    }
}
