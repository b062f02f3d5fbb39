namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ThroughputMultiStreamDataList.
    /// </summary>
    [ComImport, Guid("13E1CC12-89A6-42ED-BE1B-B51D947B0C86"), CoClass(typeof(ComThroughputMultiStreamDataListClass))]
    public interface ComThroughputMultiStreamDataList : IThroughputMultiStreamDataList
    {
    }
}
