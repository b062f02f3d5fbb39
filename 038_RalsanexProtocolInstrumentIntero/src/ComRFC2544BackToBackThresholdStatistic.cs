namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544BackToBackThresholdStatistic.
    /// </summary>
    [ComImport, Guid("60AB19AF-60C5-4CC9-AC10-7DC03FA7DA08"), CoClass(typeof(ComRFC2544BackToBackThresholdStatisticClass))]
    public interface ComRFC2544BackToBackThresholdStatistic : IRFC2544BackToBackThresholdStatistic, IRFC2544BackToBackThresholdStatisticEvents_Event
    {
    }
}
