namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544LayerTypeList.
    /// </summary>
    [ComImport, Guid("6B4E3201-3B31-4120-81A5-564C981C1505"), CoClass(typeof(ComRFC2544LayerTypeListClass))]
    public interface ComRFC2544LayerTypeList : IRFC2544LayerTypeList
    {
    }
}
