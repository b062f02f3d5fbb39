namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of DatapathInterfaceMap.
    /// </summary>
    [ComImport, Guid("DA46E957-70D6-4162-B6EB-3A64370F92E8"), CoClass(typeof(ComDatapathInterfaceMapClass))]
    public interface ComDatapathInterfaceMap : IDatapathInterfaceMap
    {
    }
}
