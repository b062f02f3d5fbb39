namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamTransportLayerTypeList.
    /// </summary>
    [ComImport, Guid("1EA9D27D-061A-41C0-860A-980BB4B19371"), CoClass(typeof(ComTrafficStreamTransportLayerTypeListClass))]
    public interface ComTrafficStreamTransportLayerTypeList : ITrafficStreamTransportLayerTypeList
    {
    }
}
