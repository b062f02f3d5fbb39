namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of IRFC2544ThroughputTestConfigurationEvents as .NET events; the runtime routes subscriptions to its event provider.
    /// </summary>
    [ComEventInterface(typeof(IRFC2544ThroughputTestConfigurationEvents), typeof(IRFC2544ThroughputTestConfigurationEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface IRFC2544ThroughputTestConfigurationEvents_Event
    {
    }
}
