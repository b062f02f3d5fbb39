namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FlowList.
    /// </summary>
    [ComImport, Guid("5EB99D17-AE55-4D25-8788-ABD09D1155FE"), CoClass(typeof(ComRFC2544FlowListClass))]
    public interface ComRFC2544FlowList : IRFC2544FlowList
    {
    }
}
