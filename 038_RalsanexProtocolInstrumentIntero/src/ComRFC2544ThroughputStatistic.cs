namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544ThroughputStatistic.
    /// </summary>
    [ComImport, Guid("14198FE5-BB82-44AF-AB35-42ED27922D6E"), CoClass(typeof(ComRFC2544ThroughputStatisticClass))]
    public interface ComRFC2544ThroughputStatistic : IRFC2544ThroughputStatistic, IRFC2544ThroughputStatisticEvents_Event
    {
    }
}
