namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatSingleServiceTestStatistic.
    /// </summary>
    [ComImport, Guid("2128C310-E4EC-472E-B65C-DAD5C9C0EC80"), CoClass(typeof(ComSatSingleServiceTestStatisticClass))]
    public interface ComSatSingleServiceTestStatistic : ISatSingleServiceTestStatistic, ISatSingleServiceTestStatisticEvents_Event
    {
    }
}
