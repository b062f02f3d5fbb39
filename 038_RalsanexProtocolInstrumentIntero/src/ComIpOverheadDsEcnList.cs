namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of IpOverheadDsEcnList.
    /// </summary>
    [ComImport, Guid("9AE9A603-5278-4E70-950F-FCFB963B2AB1"), CoClass(typeof(ComIpOverheadDsEcnListClass))]
    public interface ComIpOverheadDsEcnList : IIpOverheadDsEcnList
    {
    }
}
