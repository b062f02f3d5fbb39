namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of NetworkStackedVlanList.
    /// </summary>
    [ComImport, Guid("F7F3DABF-5A9F-58B6-9043-D0C1E40327CB"), CoClass(typeof(ComNetworkStackedVlanListClass))]
    public interface ComNetworkStackedVlanList : INetworkStackedVlanList
    {
    }
}
