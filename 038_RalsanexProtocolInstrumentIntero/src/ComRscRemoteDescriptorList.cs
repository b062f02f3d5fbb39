namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RscRemoteDescriptorList.
    /// </summary>
    [ComImport, Guid("C50C9586-8358-5862-8148-25A2CC00CD73"), CoClass(typeof(ComRscRemoteDescriptorListClass))]
    public interface ComRscRemoteDescriptorList : global::Ralsanex.Protocol.Instrument.Interop.IRscRemoteDescriptorList
    {
    }
}
