namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamLatencyStatisticRx.
    /// </summary>
    [ComImport, Guid("0F1B186B-94A9-4314-87AD-10E47EC741F9"), CoClass(typeof(ComTrafficStreamLatencyStatisticRxClass))]
    public interface ComTrafficStreamLatencyStatisticRx : ITrafficStreamLatencyStatisticRx, ITrafficStreamLatencyStatisticRxEvents_Event
    {
    }
}
