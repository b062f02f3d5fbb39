namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of PortIdList.
    /// </summary>
    [ComImport, Guid("AC173958-9DE8-4B8E-B7C5-B51EEEC6B130"), CoClass(typeof(ComPortIdListClass))]
    public interface ComPortIdList : IPortIdList
    {
    }
}
