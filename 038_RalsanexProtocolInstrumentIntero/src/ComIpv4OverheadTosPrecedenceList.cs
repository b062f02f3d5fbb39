namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv4OverheadTosPrecedenceList.
    /// </summary>
    [ComImport, Guid("285E3E44-E330-42AB-BC6E-2C4FFA003F58"), CoClass(typeof(ComIpv4OverheadTosPrecedenceListClass))]
    public interface ComIpv4OverheadTosPrecedenceList : IIpv4OverheadTosPrecedenceList
    {
    }
}
