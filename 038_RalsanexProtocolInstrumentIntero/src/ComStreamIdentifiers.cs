namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of StreamIdentifiers.
    /// </summary>
    [ComImport, Guid("674F8BA3-4768-5C9B-9060-B43160374848"), CoClass(typeof(ComStreamIdentifiersClass))]
    public interface ComStreamIdentifiers : IStreamIdentifierList
    {
    }
}
