namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("75B8C3E7-FC40-49E5-A211-A70956E239B7"), CoClass(typeof(ComAlarmSummaryClass))]
    public interface ComAlarmSummary : IAlarmSummary, IAlarmSummaryEvents_Event
    {
    }
}
