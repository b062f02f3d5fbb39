namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of FaultMonitoringStatistic.
    /// </summary>
    [ComImport, Guid("A1A5A26E-7F70-57FD-B31B-337094EF8C44"), CoClass(typeof(ComFaultMonitoringStatisticClass))]
    public interface ComFaultMonitoringStatistic : IFaultMonitoringStatistic, IFaultMonitoringStatisticEvents_Event
    {
    }
}
