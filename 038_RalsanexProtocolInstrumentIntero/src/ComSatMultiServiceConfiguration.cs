namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatMultiServiceConfiguration.
    /// </summary>
    [ComImport, Guid("671DF169-F9D5-550C-AF0F-A410843602A1"), CoClass(typeof(ComSatMultiServiceConfigurationClass))]
    public interface ComSatMultiServiceConfiguration : ISatMultiServiceConfiguration, ISatMultiServiceConfigurationEvents_Event
    {
    }
}
