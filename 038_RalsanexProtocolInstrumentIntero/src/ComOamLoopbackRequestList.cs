namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OamLoopbackRequestList.
    /// </summary>
    [ComImport, Guid("C21CD085-7FBB-4094-9B56-BA5378744833"), CoClass(typeof(ComOamLoopbackRequestListClass))]
    public interface ComOamLoopbackRequestList : IOamLoopbackRequestList
    {
    }
}
