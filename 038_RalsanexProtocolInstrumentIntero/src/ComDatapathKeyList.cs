namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of DatapathKeyList.
    /// </summary>
    [ComImport, Guid("BD0F70F3-7339-46A7-8537-B0F2C2974830"), CoClass(typeof(ComDatapathKeyListClass))]
    public interface ComDatapathKeyList : IDatapathKeyList
    {
    }
}
