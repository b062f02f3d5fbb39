namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficFilterStatisticRx.
    /// </summary>
    [ComImport, Guid("8A359AF3-A8C9-5F7E-9203-23072F1B14C4"), CoClass(typeof(ComTrafficFilterStatisticRxClass))]
    public interface ComTrafficFilterStatisticRx : global::Ralsanex.Protocol.Instrument.Interop.ITrafficFilterStatisticRx, global::Ralsanex.Protocol.Instrument.Interop.ITrafficFilterStatisticRxEvents_Event
    {
    }
}
