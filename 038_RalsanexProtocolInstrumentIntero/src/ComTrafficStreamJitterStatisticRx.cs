namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamJitterStatisticRx.
    /// </summary>
    [ComImport, Guid("EBE9FB6B-5C05-4A9E-871B-A05A4231FBF2"), CoClass(typeof(ComTrafficStreamJitterStatisticRxClass))]
    public interface ComTrafficStreamJitterStatisticRx : ITrafficStreamJitterStatisticRx, ITrafficStreamJitterStatisticRxEvents_Event
    {
    }
}
