namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamStatisticRx.
    /// </summary>
    [ComImport, Guid("347B956D-5FE9-440B-B746-9F0CD70343AC"), CoClass(typeof(ComTrafficStreamStatisticRxClass))]
    public interface ComTrafficStreamStatisticRx : ITrafficStreamStatisticRx, ITrafficStreamStatisticRxEvents_Event
    {
    }
}
