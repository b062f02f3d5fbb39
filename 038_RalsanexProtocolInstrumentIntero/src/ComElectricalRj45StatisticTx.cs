namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ElectricalRj45StatisticTx.
    /// </summary>
    [ComImport, Guid("08A07096-7C19-4A49-8822-EA688B5EC6F5"), CoClass(typeof(ComElectricalRj45StatisticTxClass))]
    public interface ComElectricalRj45StatisticTx : IElectricalRj45StatisticTx, IElectricalRj45StatisticTxEvents_Event
    {
    }
}
