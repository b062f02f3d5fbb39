namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamThresholdStatistic.
    /// </summary>
    [ComImport, Guid("EAAAD05E-BF23-43D7-80E3-D1D835479A8A"), CoClass(typeof(ComTrafficStreamThresholdStatisticClass))]
    public interface ComTrafficStreamThresholdStatistic : ITrafficStreamThresholdStatistic, ITrafficStreamThresholdStatisticEvents_Event
    {
    }
}
