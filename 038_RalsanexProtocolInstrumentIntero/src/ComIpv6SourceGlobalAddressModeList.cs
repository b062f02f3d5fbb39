namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv6SourceGlobalAddressModeList.
    /// </summary>
    [ComImport, Guid("239C0640-B9A0-449B-BA68-D682A7078497"), CoClass(typeof(ComIpv6SourceGlobalAddressModeListClass))]
    public interface ComIpv6SourceGlobalAddressModeList : IIpv6SourceGlobalAddressModeList
    {
    }
}
