namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of CableTestConfiguration.
    /// </summary>
    [ComImport, Guid("77F8EBD2-6050-41C1-A7BC-412F4F00DFE4"), CoClass(typeof(ComCableTestConfigurationClass))]
    public interface ComCableTestConfiguration : ICableTestConfiguration, Ralsanex.Protocol.Instrument.Interop.ICableTestConfigurationEvents_Event
    {
    }
}
