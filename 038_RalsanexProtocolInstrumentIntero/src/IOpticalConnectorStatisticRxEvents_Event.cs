namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IOpticalConnectorStatisticRxEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IOpticalConnectorStatisticRxEvents), typeof(IOpticalConnectorStatisticRxEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IOpticalConnectorStatisticRxEvents_Event
    {
    }
}
