namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficFilterConfigurationRx.
    /// </summary>
    [ComImport, Guid("01829D2A-CD71-5368-BB5C-37EA496D3B70"), CoClass(typeof(ComTrafficFilterConfigurationRxClass))]
    public interface ComTrafficFilterConfigurationRx : ITrafficFilterConfigurationRx, ITrafficFilterConfigurationRxEvents_Event
    {
    }
}
