namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ApplicationTypeList.
    /// </summary>
    [ComImport, Guid("3D8593DC-2417-46DD-A7FE-FA913CF3DEB4"), CoClass(typeof(ComApplicationTypeListClass))]
    public interface ComApplicationTypeList : IApplicationTypeList
    {
    }
}
