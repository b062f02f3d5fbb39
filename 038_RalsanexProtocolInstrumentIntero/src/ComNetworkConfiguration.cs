namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of NetworkConfiguration.
    /// </summary>
    [ComImport, Guid("9A7FD06B-C160-545F-8665-E0CAC19B633E"), CoClass(typeof(ComNetworkConfigurationClass))]
    public interface ComNetworkConfiguration : INetworkConfiguration, INetworkConfigurationEvents_Event
    {
    }
}
