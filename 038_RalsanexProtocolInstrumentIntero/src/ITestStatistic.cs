/*
 * Declares a COM interface for reading test statistics: alarms by type, indicators by type, and
 * link status per port, plus read-only running timer, start time, test state and link status
 * properties. Each call goes through the runtime wrapper to the native object. The six IBaseObject
 * members come first so their vtable slots match the base.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType((short) 0x1040), ComImport, Guid("80E6BB05-1F00-4092-AF60-06D26FC5392E")]
    public interface ITestStatistic : IBaseObject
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
        /// Returns the alarm for the given ETestAlarms value as a COM interface pointer wrapped as
        /// ComAlarm.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)][return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([In] ETestAlarms tchAlarmType);
        [DispId(32), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetTestIndicator([In] ETestIndicator tchTestIndicatorType);
        /// <summary>
        /// Takes a port id, unlike the parameterless LinkStatus property at DispId 37.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        bool GetLinkStatus([In] EPortId PortId);
        /// <summary>
        /// Both time values come back as object, which is a VARIANT whose boxed type the native
        /// side chooses.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        object RunningTimer { get; }

        [System.Runtime.InteropServices.DispId(35)]
        object StartTime { get; }
        [System.Runtime.InteropServices.DispId(36)]
        ETestState TestState { get; }

        [System.Runtime.InteropServices.DispId(37)]
        bool LinkStatus { get; }
    }
}
