namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of NetworkVlanTypeList.
    /// </summary>
    [ComImport, Guid("F88F59E0-4783-54DB-AFD2-6C403D90BE0D"), CoClass(typeof(ComNetworkVlanTypeListClass))]
    public interface ComNetworkVlanTypeList : INetworkVlanTypeList
    {
    }
}
