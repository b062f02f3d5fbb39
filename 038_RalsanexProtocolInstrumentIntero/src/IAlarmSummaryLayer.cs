namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Current and history alarm state of one layer of the alarm summary.
    /// </summary>
    [ComImport, Guid("E0242ED4-659F-50C4-AEBE-7497B5560D5A"), TypeLibType((short)4160)]
    public interface IAlarmSummaryLayer
    {
        [DispId(1)]
        EAlarmState Current { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        EAlarmState History { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        EAlarmSummaryLayer LayerId { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        EObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
    }
}
