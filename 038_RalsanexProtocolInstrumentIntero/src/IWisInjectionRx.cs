/*
 * Declares a dual, dispatchable COM interface whose members the runtime forwards to the unmanaged
 * object. It offers the same six state, range, member-list and clone calls at DispIds 1 to 6, plus
 * one read-write boolean at DispId 7.
 */
#pragma warning disable 1591

namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0CAB1703-B00C-46E6-9E34-E623EC47D4B8")]
    [TypeLibType(4160)]
    [ComImport]
    public interface IWisInjectionRx : IBaseObject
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
        /// <summary>
        /// IDispatch marshaling hands back a late-bound COM object, so a caller casts it to the
        /// interface it needs, and that cast triggers a QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        object GetClone();
        [System.Runtime.InteropServices.DispId(7)]
        bool PlmUneqMonitoringStatus { get; set; }
    }
}
