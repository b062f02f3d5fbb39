/*
 * Declares a dual, dispatchable COM interface whose members run in the unmanaged object. Apart
 * from the six common calls, it only reads: an alarm object per EWisAlarmType, an error object per
 * EWisErrorType, a trace per trace id in plain or Base64 form, and a link status flag. DispId 28
 * is not declared, so a late-bound call by that number finds no member here.
 */
#pragma warning disable 1591

namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("8BD20158-E45B-41A0-8F9D-05D34690A5D1")]
    [TypeLibType(4160)]
    [ComImport]
    public interface IWisStatisticRx : IBaseObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        object GetClone();
        /// <summary>
        /// Each call returns a COM interface pointer wrapped by the runtime, so the caller holds a
        /// reference that stays alive until the wrapper is released or collected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        ComAlarm GetAlarm([In] EWisAlarmType wisAlarmType);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        ComError GetError([In] EWisErrorType wisErrorType);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        string GetTrace([In] EWisTraceId wisTraceId);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        string GetTraceBase64([In] EWisTraceId wisTraceId);
        [System.Runtime.InteropServices.DispId(30)]
        bool LinkStatus { get; }
    }
}
