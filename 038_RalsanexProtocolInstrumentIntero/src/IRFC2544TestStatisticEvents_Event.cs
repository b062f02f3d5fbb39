namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IRFC2544TestStatisticEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IRFC2544TestStatisticEvents), typeof(IRFC2544TestStatisticEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IRFC2544TestStatisticEvents_Event
    {
    }
}
