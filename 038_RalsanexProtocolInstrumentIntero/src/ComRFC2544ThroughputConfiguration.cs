namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544ThroughputConfiguration.
    /// </summary>
    [ComImport, Guid("67262166-0BEF-4A42-9C88-205B146FA89C"), CoClass(typeof(ComRFC2544ThroughputConfigurationClass))]
    public interface ComRFC2544ThroughputConfiguration : IRFC2544ThroughputConfiguration, IRFC2544ThroughputConfigurationEvents_Event
    {
    }
}
