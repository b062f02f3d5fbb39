namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of NetworkDataLinkLayerTypeList.
    /// </summary>
    [ComImport, Guid("074E7695-B931-562D-8146-2C2DA5BB6992"), CoClass(typeof(ComNetworkDataLinkLayerTypeListClass))]
    public interface ComNetworkDataLinkLayerTypeList : INetworkDataLinkLayerTypeList
    {
    }
}
