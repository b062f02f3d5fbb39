namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OamInfoStatistic.
    /// </summary>
    [ComImport, Guid("0F173E60-9487-43D4-A300-E83EB67DB3BD"), CoClass(typeof(ComOamInfoStatisticClass))]
    public interface ComOamInfoStatistic : IOamInfoStatistic, IOamInfoStatisticEvents_Event
    {
    }
}
