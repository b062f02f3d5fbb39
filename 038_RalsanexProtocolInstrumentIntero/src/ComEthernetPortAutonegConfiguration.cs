namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of EthernetPortAutonegConfiguration.
    /// </summary>
    [ComImport, Guid("28753857-B120-4517-85EF-583C035552CB"), CoClass(typeof(ComEthernetPortAutonegConfigurationClass))]
    public interface ComEthernetPortAutonegConfiguration : IEthernetPortAutonegConfiguration, IEthernetPortAutonegConfigurationEvents_Event
    {
    }
}
