namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OpticalConnectorThresholdStatistic.
    /// </summary>
    [ComImport, Guid("12149B23-E12A-404F-ADDE-66F2AF74C613"), CoClass(typeof(ComOpticalConnectorThresholdStatisticClass))]
    public interface ComOpticalConnectorThresholdStatistic : IOpticalConnectorThresholdStatistic, IOpticalConnectorThresholdStatisticEvents_Event
    {
    }
}
