namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of AlarmSummary.
    /// </summary>
    [ComImport, Guid("30A22E95-AECF-40DE-94D1-57426283805A"), CoClass(typeof(ComAlarmSummaryClass))]
    public interface ComAlarmSummary : IAlarmSummary, Ralsanex.Protocol.Instrument.Interop.IAlarmSummaryEvents_Event
    {
    }
}
