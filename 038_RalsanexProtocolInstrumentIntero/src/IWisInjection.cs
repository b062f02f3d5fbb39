#pragma warning disable 1591

namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the IID the runtime passes to QueryInterface, so it must match the unmanaged
    /// interface. Vtable slots follow the order of the members below, so inserting or moving one
    /// shifts every later slot.
    /// </summary>
    [Guid("35C09247-3AB5-46B8-8D74-6AA2C308EE7C")]
    [TypeLibType(4160)]
    [ComImport]
    public interface IWisInjection : IBaseInjection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// UnmanagedType.Struct marshals the result as a VARIANT, so the CLR type of the returned
        /// object follows whatever VARIANT type the unmanaged side fills in.
        /// </summary>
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
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void SendManualError();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        ComAlarmTypeList GetAvailableAlarmTypes();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        EWisErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EWisErrorType wisErrorType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        void SetTrace([In] EWisTraceId wisTraceId, [In] [MarshalAs(UnmanagedType.BStr)] string wisTrace);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        string GetTrace([In] EWisTraceId wisTraceId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        void SetTraceBase64([In] EWisTraceId wisTraceId, [In] [MarshalAs(UnmanagedType.BStr)] string wisTrace);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        string GetTraceBase64([In] EWisTraceId wisTraceId);
        [System.Runtime.InteropServices.DispId(59)]
        EWisAlarmType AlarmType { get; set; }
    }
}
