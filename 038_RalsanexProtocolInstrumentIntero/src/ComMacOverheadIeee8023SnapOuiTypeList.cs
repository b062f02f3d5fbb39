namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of MacOverheadIeee8023SnapOuiTypeList.
    /// </summary>
    [ComImport, Guid("142BAEC7-4DE1-428E-BAEF-C8A68CC5F5E9"), CoClass(typeof(ComMacOverheadIeee8023SnapOuiTypeListClass))]
    public interface ComMacOverheadIeee8023SnapOuiTypeList : IMacOverheadIeee8023SnapOuiTypeList
    {
    }
}
