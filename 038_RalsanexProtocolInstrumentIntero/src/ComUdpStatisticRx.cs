namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of UdpStatisticRx.
    /// </summary>
    [ComImport, Guid("E06AA45E-CB95-40AE-B7EE-F980F2B696F4"), CoClass(typeof(ComUdpStatisticRxClass))]
    public interface ComUdpStatisticRx : IUdpStatisticRx, IUdpStatisticRxEvents_Event
    {
    }
}
