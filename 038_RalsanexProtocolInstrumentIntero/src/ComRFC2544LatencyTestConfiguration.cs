namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544LatencyTestConfiguration.
    /// </summary>
    [ComImport, Guid("6255F648-468E-4686-935F-2D3869F29A9C"), CoClass(typeof(ComRFC2544LatencyTestConfigurationClass))]
    public interface ComRFC2544LatencyTestConfiguration : IRFC2544LatencyTestConfiguration, IRFC2544LatencyTestConfigurationEvents_Event
    {
    }
}
