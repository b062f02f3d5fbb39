namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OpticalConnectorStatisticTx.
    /// </summary>
    [ComImport, Guid("B8D8C31B-17E5-4B0F-A259-1E1179F4B243"), CoClass(typeof(ComOpticalConnectorStatisticTxClass))]
    public interface ComOpticalConnectorStatisticTx : IOpticalConnectorStatisticTx, IOpticalConnectorStatisticTxEvents_Event
    {
    }
}
