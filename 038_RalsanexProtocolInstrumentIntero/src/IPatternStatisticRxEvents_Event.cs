namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IPatternStatisticRxEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IPatternStatisticRxEvents), typeof(IPatternStatisticRxEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IPatternStatisticRxEvents_Event
    {
    }
}
