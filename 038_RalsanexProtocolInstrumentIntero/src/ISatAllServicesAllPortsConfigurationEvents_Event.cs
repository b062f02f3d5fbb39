namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of ISatAllServicesAllPortsConfigurationEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComVisible(false), TypeLibType((short)16)]
    public interface ISatAllServicesAllPortsConfigurationEvents_Event
    {
    }
}
