namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ProtocolTypeList.
    /// </summary>
    [ComImport, Guid("951E56B9-2DD5-4160-94A4-D7F4FF1F9FE8"), CoClass(typeof(ComProtocolTypeListClass))]
    public interface ComProtocolTypeList : IProtocolTypeList
    {
    }
}
