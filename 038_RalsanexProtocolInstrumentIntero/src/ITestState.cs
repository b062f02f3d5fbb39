/*
 * Declares a COM interface that exposes a single read-only test state on top of the six
 * IBaseObject members. Those members are repeated first so the vtable starts with them in the
 * base's order.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("ABCBEDE1-6F60-4E97-815E-953A40E14C4F"), TypeLibType((short) 0x1040), ComImport]
    public interface ITestState : IBaseObject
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
        /// The getter takes the vtable slot right after GetClone, so inserting a member above it
        /// would move the slot that native callers reach.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        ETestState TestStateValue { get; }
    }
}
