namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IStreamThresholdStatisticEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IStreamThresholdStatisticEvents), typeof(IStreamThresholdStatisticEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IStreamThresholdStatisticEvents_Event
    {
    }
}
