namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of FramingList.
    /// </summary>
    [ComImport, Guid("7F7A2A98-EF23-56CA-A936-7CBE395BF9B5"), CoClass(typeof(ComFramingListClass))]
    public interface ComFramingList : IFramingList
    {
    }
}
