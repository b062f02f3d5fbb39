namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OpticalConnectorStatisticRx.
    /// </summary>
    [ComImport, Guid("C0059BF4-C785-4CF0-9652-890FD68B2850"), CoClass(typeof(ComOpticalConnectorStatisticRxClass))]
    public interface ComOpticalConnectorStatisticRx : IOpticalConnectorStatisticRx, IOpticalConnectorStatisticRxEvents_Event
    {
    }
}
