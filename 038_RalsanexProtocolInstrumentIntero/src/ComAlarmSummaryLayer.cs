namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of AlarmSummaryLayer.
    /// </summary>
    [ComImport, Guid("E0242ED4-659F-50C4-AEBE-7497B5560D5A")]
    public interface ComAlarmSummaryLayer : IAlarmSummaryLayer
    {
    }
}
