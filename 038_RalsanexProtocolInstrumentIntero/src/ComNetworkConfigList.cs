namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of NetworkConfigList.
    /// </summary>
    [ComImport, Guid("33724509-F4B4-5AC8-A5BE-57287C1073A3"), CoClass(typeof(ComNetworkConfigListClass))]
    public interface ComNetworkConfigList : INetworkConfigList
    {
    }
}
