namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficFilterFilterList.
    /// </summary>
    [ComImport, Guid("33978F11-E0D3-5F56-8A95-111BD74DE8C3"), CoClass(typeof(ComTrafficFilterFilterListClass))]
    public interface ComTrafficFilterFilterList : ITrafficFilterFilterList
    {
    }
}
