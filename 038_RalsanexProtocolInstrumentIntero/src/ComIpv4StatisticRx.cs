namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Ipv4StatisticRx.
    /// </summary>
    [ComImport, Guid("0802B106-D30A-4711-8C95-A5EB3F29593A"), CoClass(typeof(ComIpv4StatisticRxClass))]
    public interface ComIpv4StatisticRx : IIpv4StatisticRx, IIpv4StatisticRxEvents_Event
    {
    }
}
