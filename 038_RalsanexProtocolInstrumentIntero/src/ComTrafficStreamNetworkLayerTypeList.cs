namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamNetworkLayerTypeList.
    /// </summary>
    [ComImport, Guid("5BEE9322-08BC-4208-9A28-736BA7B3888E"), CoClass(typeof(ComTrafficStreamNetworkLayerTypeListClass))]
    public interface ComTrafficStreamNetworkLayerTypeList : ITrafficStreamNetworkLayerTypeList
    {
    }
}
