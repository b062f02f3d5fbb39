namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of CableTestPairThresholdStatistic.
    /// </summary>
    [ComImport, Guid("990D89A5-09C8-4F38-8DCE-FA2753CCA4A2"), CoClass(typeof(ComCableTestPairThresholdStatisticClass))]
    public interface ComCableTestPairThresholdStatistic : ICableTestPairThresholdStatistic, ICableTestPairThresholdStatisticEvents_Event
    {
    }
}
