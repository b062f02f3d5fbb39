/*
 * Declares the managed view of a COM interface, so each call goes through the runtime's wrapper to
 * the native object. It repeats the six members of IBaseConfiguration with new because a COM
 * import builds its vtable only from its own declarations, in the order they appear here.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType((short) 0x1040), Guid("8162F6A2-1284-4596-8A98-2875D5F45475"), ComImport]
    public interface ITestPreferences : IBaseConfiguration
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Struct marshals the return as a VARIANT, so the boxed .NET type depends on which member
        /// is asked for.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
    }
}
