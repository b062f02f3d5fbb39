namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544LatencyConfiguration.
    /// </summary>
    [ComImport, Guid("7AFC3E74-0452-492C-B6EB-AAC909CD8BB1"), CoClass(typeof(ComRFC2544LatencyConfigurationClass))]
    public interface ComRFC2544LatencyConfiguration : IRFC2544LatencyConfiguration, IRFC2544LatencyConfigurationEvents_Event
    {
    }
}
