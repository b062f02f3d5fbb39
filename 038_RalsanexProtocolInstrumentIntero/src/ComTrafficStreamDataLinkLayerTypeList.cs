namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamDataLinkLayerTypeList.
    /// </summary>
    [ComImport, Guid("68E9A0C6-0DB7-559E-B98D-38FAA1B12776"), CoClass(typeof(ComTrafficStreamDataLinkLayerTypeListClass))]
    public interface ComTrafficStreamDataLinkLayerTypeList : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamDataLinkLayerTypeList
    {
    }
}
