namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents), typeof(ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents_Event
    {
    }
}
