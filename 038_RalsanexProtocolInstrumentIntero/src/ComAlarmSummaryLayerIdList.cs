namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of AlarmSummaryLayerIdList.
    /// </summary>
    [ComImport, Guid("3A946E38-E701-4564-A1A0-B6C482CAE93E"), CoClass(typeof(ComAlarmSummaryLayerIdListClass))]
    public interface ComAlarmSummaryLayerIdList : IAlarmSummaryLayerIdList
    {
    }
}
