/*
 * Declares a COM interface for a timer injection. It has three commands (start, enable and
 * disable) and read-write properties for start and stop times, a duration with its type, and three
 * boolean status flags. Each accessor is its own vtable slot, placed in declaration order after
 * the six redeclared IBaseObject members. Reordering or inserting members here changes which
 * native slot each call reaches.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("29E191EC-AE58-49C7-A194-373D04639C29"), TypeLibType((short) 0x1040)]
    public interface ITestTimerInjection : IBaseObject
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        /// <summary>
        /// DispIds jump from 25 to 33 and 34. Late-bound callers invoke members by these numbers,
        /// so they have to match the type library exactly.
        /// </summary>
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        void TimerStart();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        void EnableTimer();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
        void DisableTimer();
        [System.Runtime.InteropServices.DispId(35)]
        bool StartTimeStatus { get; set; }

        [System.Runtime.InteropServices.DispId(36)]
        bool StopTimeStatus { get; set; }

        [System.Runtime.InteropServices.DispId(37)]
        bool DurationStatus { get; set; }

        /// <summary>
        /// StartTime and StopTime travel as VARIANTs, while Duration is a plain int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        object StartTime { get; set; }

        [System.Runtime.InteropServices.DispId(39)]
        object StopTime { get; set; }

        [System.Runtime.InteropServices.DispId(40)]
        int Duration { get; set; }

        [System.Runtime.InteropServices.DispId(41)]
        ETestTimerDurationType DurationType { get; set; }
    }
}
