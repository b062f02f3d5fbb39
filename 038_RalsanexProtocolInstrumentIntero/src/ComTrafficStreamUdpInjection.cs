namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamUdpInjection.
    /// </summary>
    [ComImport, Guid("DAC3BBB9-1EAD-426D-BCC9-E16B3B2E5840"), CoClass(typeof(ComTrafficStreamUdpInjectionClass))]
    public interface ComTrafficStreamUdpInjection : ITrafficStreamUdpInjection, ITrafficStreamUdpInjectionEvents_Event
    {
    }
}
