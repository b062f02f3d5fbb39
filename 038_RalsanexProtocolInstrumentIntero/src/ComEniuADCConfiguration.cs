namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of EniuADCConfiguration.
    /// </summary>
    [ComImport, Guid("742F7221-93AC-4A3C-B311-A4C11EDE9490"), CoClass(typeof(ComEniuADCConfigurationClass))]
    public interface ComEniuADCConfiguration : IEniuADCConfiguration, IEniuADCConfigurationEvents_Event
    {
    }
}
