namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IBaseObjectEvents2 as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IBaseObjectEvents2), typeof(IBaseObjectEvents2_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IBaseObjectEvents2_Event
    {
        event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;
    }
}
