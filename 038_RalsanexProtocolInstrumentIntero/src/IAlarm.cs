namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// State of one alarm as the instrument reports it.
    /// </summary>
    [ComImport, Guid("32BF2607-C504-57BB-8B4E-92078F0274B8"), TypeLibType((short)4160)]
    public interface IAlarm
    {
        [DispId(1)]
        EAlarmState CurrentState { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        EAlarmState HistoryState { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int AlarmedSeconds { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
    }
}
