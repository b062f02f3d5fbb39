namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of DuplexList.
    /// </summary>
    [ComImport, Guid("44B725EA-A626-4747-A3E5-A0FF92831A03"), CoClass(typeof(ComDuplexListClass))]
    public interface ComDuplexList : IDuplexList
    {
    }
}
