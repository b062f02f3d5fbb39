namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamMacResolvedDestAddrStateList.
    /// </summary>
    [ComImport, Guid("02F2B137-7B38-479F-BE5F-6F9F0041F22B"), CoClass(typeof(ComTrafficStreamMacResolvedDestAddrStateListClass))]
    public interface ComTrafficStreamMacResolvedDestAddrStateList : ITrafficStreamMacResolvedDestAddrStateList
    {
    }
}
