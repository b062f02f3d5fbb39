namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of InterfaceTypeList.
    /// </summary>
    [ComImport, Guid("A5A9E82E-8D94-5CD3-BE6D-EEA6380BB0F6"), CoClass(typeof(ComInterfaceTypeListClass))]
    public interface ComInterfaceTypeList : IInterfaceTypeList
    {
    }
}
