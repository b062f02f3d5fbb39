namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OpticalConnectorInjection.
    /// </summary>
    [ComImport, Guid("78A90ACD-6003-46FC-AD7B-6930DF15B468"), CoClass(typeof(ComOpticalConnectorInjectionClass))]
    public interface ComOpticalConnectorInjection : IOpticalConnectorInjection, IOpticalConnectorInjectionEvents_Event
    {
    }
}
