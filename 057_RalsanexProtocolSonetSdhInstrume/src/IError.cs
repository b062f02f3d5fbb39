namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>An error counter of an instrument object: states, count (a COM currency), rate and errored seconds.</summary>
    [ComImport, Guid("5C1B3E52-7D0A-4B8E-9C61-2F7B0E8D4A10"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface IError
    {
        [DispId(1)]
        EAlarmState CurrentState { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        EAlarmState HistoryState { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        object Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(4)]
        double Rate { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        int ErroredSeconds { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
    }
}
