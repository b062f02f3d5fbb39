namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of CableTestStatistic.
    /// </summary>
    [ComImport, Guid("1B336D11-A946-4EC5-9DBF-2C5223D41073"), CoClass(typeof(ComCableTestStatisticClass))]
    public interface ComCableTestStatistic : ICableTestStatistic, ICableTestStatisticEvents_Event
    {
    }
}
