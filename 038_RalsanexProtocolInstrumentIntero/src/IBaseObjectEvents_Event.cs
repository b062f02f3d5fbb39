namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IBaseObjectEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IBaseObjectEvents), typeof(IBaseObjectEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IBaseObjectEvents_Event
    {
        event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
    }
}
