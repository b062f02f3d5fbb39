namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544ThroughputTestStatistic.
    /// </summary>
    [ComImport, Guid("7E9C15FE-BEB0-55A3-8E82-4480213D1949"), CoClass(typeof(ComRFC2544ThroughputTestStatisticClass))]
    public interface ComRFC2544ThroughputTestStatistic : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestStatistic, IRFC2544ThroughputTestStatisticEvents_Event
    {
    }
}
