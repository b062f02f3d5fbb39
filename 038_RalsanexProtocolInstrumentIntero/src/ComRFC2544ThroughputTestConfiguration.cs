namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544ThroughputTestConfiguration.
    /// </summary>
    [ComImport, Guid("D466B9A2-F776-5631-974F-E0BF455E8B21"), CoClass(typeof(ComRFC2544ThroughputTestConfigurationClass))]
    public interface ComRFC2544ThroughputTestConfiguration : global::Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestConfiguration, IRFC2544ThroughputTestConfigurationEvents_Event
    {
    }
}
