namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544UnitTypeList.
    /// </summary>
    [ComImport, Guid("E83B6773-A8E2-5612-AA91-78C0644EB7C7"), CoClass(typeof(ComRFC2544UnitTypeListClass))]
    public interface ComRFC2544UnitTypeList : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544UnitTypeList
    {
    }
}
