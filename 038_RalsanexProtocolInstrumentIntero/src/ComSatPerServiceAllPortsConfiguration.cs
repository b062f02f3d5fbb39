namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatPerServiceAllPortsConfiguration.
    /// </summary>
    [ComImport, Guid("A5955447-0EBB-4EEC-8ABF-8F12777DF1E3"), CoClass(typeof(ComSatPerServiceAllPortsConfigurationClass))]
    public interface ComSatPerServiceAllPortsConfiguration : ISatPerServiceAllPortsConfiguration, ISatPerServiceAllPortsConfigurationEvents_Event
    {
    }
}
