namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of LoopbackModeList.
    /// </summary>
    [ComImport, Guid("A97B5409-57FE-4ECA-9E72-89867131A4F5"), CoClass(typeof(ComLoopbackModeListClass))]
    public interface ComLoopbackModeList : ILoopbackModeList
    {
    }
}
