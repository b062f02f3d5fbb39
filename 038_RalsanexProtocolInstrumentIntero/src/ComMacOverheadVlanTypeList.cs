namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of MacOverheadVlanTypeList.
    /// </summary>
    [ComImport, Guid("E64B6EF6-47F4-4A9D-A05B-DD108CB3816A"), CoClass(typeof(ComMacOverheadVlanTypeListClass))]
    public interface ComMacOverheadVlanTypeList : IMacOverheadVlanTypeList
    {
    }
}
