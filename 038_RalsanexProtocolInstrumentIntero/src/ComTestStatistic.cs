namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestStatistic.
    /// </summary>
    [ComImport, Guid("80E6BB05-1F00-4092-AF60-06D26FC5392E"), CoClass(typeof(ComTestStatisticClass))]
    public interface ComTestStatistic : ITestStatistic, ITestStatisticEvents_Event
    {
    }
}
