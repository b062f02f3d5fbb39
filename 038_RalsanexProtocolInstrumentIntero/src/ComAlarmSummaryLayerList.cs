namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of AlarmSummaryLayerList.
    /// </summary>
    [ComImport, Guid("A3B99704-A5F5-4B8C-8870-405BAB82ECCF"), CoClass(typeof(ComAlarmSummaryLayerListClass))]
    public interface ComAlarmSummaryLayerList : IAlarmSummaryLayerList
    {
    }
}
