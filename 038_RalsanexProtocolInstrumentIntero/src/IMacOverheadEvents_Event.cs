namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IMacOverheadEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IMacOverheadEvents), typeof(IMacOverheadEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IMacOverheadEvents_Event
    {
    }
}
