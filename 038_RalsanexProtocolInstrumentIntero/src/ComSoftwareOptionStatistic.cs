namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SoftwareOptionStatistic.
    /// </summary>
    [ComImport, Guid("89602C8C-B809-4C57-83EF-9AC8EBFE3563"), CoClass(typeof(ComSoftwareOptionStatisticClass))]
    public interface ComSoftwareOptionStatistic : ISoftwareOptionStatistic, ISoftwareOptionStatisticEvents_Event
    {
    }
}
