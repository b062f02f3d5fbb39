namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FlowStatistic.
    /// </summary>
    [ComImport, Guid("64F54E21-A390-47E0-97A5-0FD8BD21E1CA"), CoClass(typeof(ComRFC2544FlowStatisticClass))]
    public interface ComRFC2544FlowStatistic : IRFC2544FlowStatistic, IRFC2544FlowStatisticEvents_Event
    {
    }
}
