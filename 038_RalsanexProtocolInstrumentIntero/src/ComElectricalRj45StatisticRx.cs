namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ElectricalRj45StatisticRx.
    /// </summary>
    [ComImport, Guid("10E32FE6-EA9C-4E8D-B661-3EA9DCD33BC0"), CoClass(typeof(ComElectricalRj45StatisticRxClass))]
    public interface ComElectricalRj45StatisticRx : IElectricalRj45StatisticRx, IElectricalRj45StatisticRxEvents_Event
    {
    }
}
