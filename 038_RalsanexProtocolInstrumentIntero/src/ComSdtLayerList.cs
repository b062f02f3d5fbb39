namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SdtLayerList.
    /// </summary>
    [ComImport, Guid("9EEAFD5D-D8F9-4706-8B66-C78277F2662A"), CoClass(typeof(ComSdtLayerListClass))]
    public interface ComSdtLayerList : ISdtLayerList
    {
    }
}
