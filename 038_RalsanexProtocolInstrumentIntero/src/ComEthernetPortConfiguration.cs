namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of EthernetPortConfiguration.
    /// </summary>
    [ComImport, Guid("96893EDF-01F5-40AF-BA0E-03E45A5313A5"), CoClass(typeof(ComEthernetPortConfigurationClass))]
    public interface ComEthernetPortConfiguration : IEthernetPortConfiguration, IEthernetPortConfigurationEvents_Event
    {
    }
}
