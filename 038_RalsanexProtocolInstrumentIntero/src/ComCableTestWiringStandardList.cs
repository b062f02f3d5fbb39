namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of CableTestWiringStandardList.
    /// </summary>
    [ComImport, Guid("5806582C-938A-4895-B32F-9BE1A5C0F41C"), CoClass(typeof(ComCableTestWiringStandardListClass))]
    public interface ComCableTestWiringStandardList : ICableTestWiringStandardList
    {
    }
}
