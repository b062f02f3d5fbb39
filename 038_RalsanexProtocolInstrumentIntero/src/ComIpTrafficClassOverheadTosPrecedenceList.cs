namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of IpTrafficClassOverheadTosPrecedenceList.
    /// </summary>
    [ComImport, Guid("4AD3844A-B77F-49C7-AA43-90615FF5CD3A"), CoClass(typeof(ComIpTrafficClassOverheadTosPrecedenceListClass))]
    public interface ComIpTrafficClassOverheadTosPrecedenceList : IIpTrafficClassOverheadTosPrecedenceList
    {
    }
}
