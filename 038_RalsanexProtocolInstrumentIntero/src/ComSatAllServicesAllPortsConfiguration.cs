namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatAllServicesAllPortsConfiguration.
    /// </summary>
    [ComImport, Guid("4B968965-984E-55DB-8B2D-82606B6ED0C2"), CoClass(typeof(ComSatAllServicesAllPortsConfigurationClass))]
    public interface ComSatAllServicesAllPortsConfiguration : ISatAllServicesAllPortsConfiguration, ISatAllServicesAllPortsConfigurationEvents_Event
    {
    }
}
