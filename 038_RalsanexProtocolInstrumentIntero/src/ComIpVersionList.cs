namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of IpVersionList.
    /// </summary>
    [ComImport, Guid("9CFA0AD3-A87A-4332-B2E6-C0FFEE122160"), CoClass(typeof(ComIpVersionListClass))]
    public interface ComIpVersionList : IIpVersionList
    {
    }
}
