namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatGlobalConfiguration.
    /// </summary>
    [ComImport, Guid("7B6AE6BC-E06B-5E99-AFCB-3C4C64DF1187"), CoClass(typeof(ComSatGlobalConfigurationClass))]
    public interface ComSatGlobalConfiguration : ISatGlobalConfiguration, ISatGlobalConfigurationEvents_Event
    {
    }
}
