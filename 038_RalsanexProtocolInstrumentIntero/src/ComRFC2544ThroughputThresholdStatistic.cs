namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544ThroughputThresholdStatistic.
    /// </summary>
    [ComImport, Guid("886A6EB8-ACAA-5A68-80E1-941275F0F408"), CoClass(typeof(ComRFC2544ThroughputThresholdStatisticClass))]
    public interface ComRFC2544ThroughputThresholdStatistic : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputThresholdStatistic, IRFC2544ThroughputThresholdStatisticEvents_Event
    {
    }
}
