namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("14498684-C1A7-4EE9-BD94-FFBF5937DBC4"), CoClass(typeof(ComAlarmSummaryLayerIdListClass))]
    public interface ComAlarmSummaryLayerIdList : IAlarmSummaryLayerIdList
    {
    }
}
