namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamStatisticTx.
    /// </summary>
    [ComImport, Guid("26659F0A-16F8-43D6-94DC-EC045FB1EE8B"), CoClass(typeof(ComTrafficStreamStatisticTxClass))]
    public interface ComTrafficStreamStatisticTx : ITrafficStreamStatisticTx, ITrafficStreamStatisticTxEvents_Event
    {
    }
}
