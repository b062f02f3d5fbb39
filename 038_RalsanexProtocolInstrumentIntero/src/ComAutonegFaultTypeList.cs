namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of AutonegFaultTypeList.
    /// </summary>
    [ComImport, Guid("84D83115-2615-4FCB-B981-E3D571FD6F17"), CoClass(typeof(ComAutonegFaultTypeListClass))]
    public interface ComAutonegFaultTypeList : IAutonegFaultTypeList
    {
    }
}
