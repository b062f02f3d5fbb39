namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamThroughputCriteriaList.
    /// </summary>
    [ComImport, Guid("D6AE1B9F-EC05-46E9-B44C-431F54A89AF7"), CoClass(typeof(ComTrafficStreamThroughputCriteriaListClass))]
    public interface ComTrafficStreamThroughputCriteriaList : ITrafficStreamThroughputCriteriaList
    {
    }
}
