namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RscViewConfiguration.
    /// </summary>
    [ComImport, Guid("F7E8B91D-C220-5DFA-9911-BF86F9910B3E"), CoClass(typeof(ComRscViewConfigurationClass))]
    public interface ComRscViewConfiguration : IRscViewConfiguration, IRscViewConfigurationEvents_Event
    {
    }
}
