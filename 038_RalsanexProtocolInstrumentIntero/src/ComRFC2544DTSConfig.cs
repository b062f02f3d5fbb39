namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544DTSConfig.
    /// </summary>
    [ComImport, Guid("1380089D-7B69-464A-9D52-324BD6EF600D"), CoClass(typeof(ComRFC2544DTSConfigClass))]
    public interface ComRFC2544DTSConfig : IRFC2544DTSConfig, IRFC2544DTSConfigEvents_Event
    {
    }
}
