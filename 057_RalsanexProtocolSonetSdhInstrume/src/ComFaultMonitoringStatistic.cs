namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("81B1A1CD-A802-5F81-8ED4-D23DB8FF7DA5"), CoClass(typeof(ComFaultMonitoringStatisticClass))]
    public interface ComFaultMonitoringStatistic : IFaultMonitoringStatistic, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IFaultMonitoringStatisticEvents_Event
    {
    }
}
