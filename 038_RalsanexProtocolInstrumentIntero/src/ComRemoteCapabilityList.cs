namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RemoteCapabilityList.
    /// </summary>
    [ComImport, Guid("3DB82FE9-0B2D-5CC5-9E1E-443EBFDBCA32"), CoClass(typeof(ComRemoteCapabilityListClass))]
    public interface ComRemoteCapabilityList : global::Ralsanex.Protocol.Instrument.Interop.IRemoteCapabilityList
    {
    }
}
