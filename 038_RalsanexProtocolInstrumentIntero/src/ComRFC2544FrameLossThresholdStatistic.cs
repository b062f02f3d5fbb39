namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FrameLossThresholdStatistic.
    /// </summary>
    [ComImport, Guid("250B64CA-71D4-4C73-B1C1-A3D25C36B94B"), CoClass(typeof(ComRFC2544FrameLossThresholdStatisticClass))]
    public interface ComRFC2544FrameLossThresholdStatistic : IRFC2544FrameLossThresholdStatistic, IRFC2544FrameLossThresholdStatisticEvents_Event
    {
    }
}
