namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatDTSConfig.
    /// </summary>
    [ComImport, Guid("0612C5CA-28F7-533C-9F23-69EF2FFC1B6D"), CoClass(typeof(ComSatDTSConfigClass))]
    public interface ComSatDTSConfig : ISatDTSConfig, ISatDTSConfigEvents_Event
    {
    }
}
