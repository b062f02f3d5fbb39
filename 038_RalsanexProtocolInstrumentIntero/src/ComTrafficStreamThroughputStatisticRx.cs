namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamThroughputStatisticRx.
    /// </summary>
    [ComImport, Guid("26E85B95-35BE-46F1-8E58-5E0DE6DE14C0"), CoClass(typeof(ComTrafficStreamThroughputStatisticRxClass))]
    public interface ComTrafficStreamThroughputStatisticRx : ITrafficStreamThroughputStatisticRx, ITrafficStreamThroughputStatisticRxEvents_Event
    {
    }
}
