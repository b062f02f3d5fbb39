namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SimplifiedTestConfiguration.
    /// </summary>
    [ComImport, Guid("EBA4F419-249E-5A55-A8B3-D3E622BFE8B8"), CoClass(typeof(ComSimplifiedTestConfigurationClass))]
    public interface ComSimplifiedTestConfiguration : Ralsanex.Protocol.Instrument.Interop.ISimplifiedTestConfiguration, Ralsanex.Protocol.Instrument.Interop.ISimplifiedTestConfigurationEvents_Event
    {
    }
}
