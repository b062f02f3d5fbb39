namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SdtTriggerList.
    /// </summary>
    [ComImport, Guid("A54C494E-E093-5D18-B9EC-4303C05861EF"), CoClass(typeof(ComSdtTriggerListClass))]
    public interface ComSdtTriggerList : Ralsanex.Protocol.Instrument.Interop.ISdtTriggerList
    {
    }
}
