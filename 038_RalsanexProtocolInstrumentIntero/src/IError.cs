namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Count, rate and state of one error as the instrument reports it; the count comes as a VARIANT.
    /// </summary>
    [ComImport, Guid("E468773E-D2A4-50F1-A6A3-36886B22EA77"), TypeLibType((short)4160)]
    public interface IError
    {
        [DispId(1)]
        object Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        double Rate { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        EAlarmState CurrentState { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        EAlarmState HistoryState { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        int ErroredSeconds { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
    }
}
