namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamMacStatisticTx.
    /// </summary>
    [ComImport, Guid("209D9DF0-D95E-4462-8908-BBA4C934E060"), CoClass(typeof(ComTrafficStreamMacStatisticTxClass))]
    public interface ComTrafficStreamMacStatisticTx : ITrafficStreamMacStatisticTx, ITrafficStreamMacStatisticTxEvents_Event
    {
    }
}
