namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of FramingModeList.
    /// </summary>
    [ComImport, Guid("10D5D0C0-242F-5E00-888C-02CBB30AFE13"), CoClass(typeof(ComFramingModeListClass))]
    public interface ComFramingModeList : IFramingModeList
    {
    }
}
