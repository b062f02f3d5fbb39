namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamProfileControllerProfileTypeList.
    /// </summary>
    [ComImport, Guid("6D214B70-B1C4-4C2A-81BA-362A5EF8E1EE"), CoClass(typeof(ComTrafficStreamProfileControllerProfileTypeListClass))]
    public interface ComTrafficStreamProfileControllerProfileTypeList : ITrafficStreamProfileControllerProfileTypeList
    {
    }
}
