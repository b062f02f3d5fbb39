namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatPerServicePerPortConfiguration.
    /// </summary>
    [ComImport, Guid("F4BD6B44-6A9E-45DE-989D-F33AEE1ADFB1"), CoClass(typeof(ComSatPerServicePerPortConfigurationClass))]
    public interface ComSatPerServicePerPortConfiguration : ISatPerServicePerPortConfiguration, ISatPerServicePerPortConfigurationEvents_Event
    {
    }
}
