namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ElectricalRj45ThresholdStatisticRx.
    /// </summary>
    [ComImport, Guid("57B1DE12-EE93-411A-BF98-3B681441FC78"), CoClass(typeof(ComElectricalRj45ThresholdStatisticRxClass))]
    public interface ComElectricalRj45ThresholdStatisticRx : IElectricalRj45ThresholdStatisticRx, IElectricalRj45ThresholdStatisticRxEvents_Event
    {
    }
}
