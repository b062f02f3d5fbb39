namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FrameLossConfiguration.
    /// </summary>
    [ComImport, Guid("EE1D9831-DD9F-410B-8CDA-B92FEFECB664"), CoClass(typeof(ComRFC2544FrameLossConfigurationClass))]
    public interface ComRFC2544FrameLossConfiguration : IRFC2544FrameLossConfiguration, IRFC2544FrameLossConfigurationEvents_Event
    {
    }
}
