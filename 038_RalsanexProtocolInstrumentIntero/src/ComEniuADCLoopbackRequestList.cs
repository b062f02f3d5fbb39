namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of EniuADCLoopbackRequestList.
    /// </summary>
    [ComImport, Guid("81D80271-0DDC-4555-A71D-F4A059D8F386"), CoClass(typeof(ComEniuADCLoopbackRequestListClass))]
    public interface ComEniuADCLoopbackRequestList : IEniuADCLoopbackRequestList
    {
    }
}
