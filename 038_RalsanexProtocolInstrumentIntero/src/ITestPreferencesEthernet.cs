/*
 * Declares a COM interface that extends ITestPreferences but adds no members of its own. It
 * repeats the same six inherited members with new, keeping DispIds 1 to 6.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// QueryInterface uses this Guid to tell this interface apart from ITestPreferences, so casting
    /// to each one reaches a different interface identity.
    /// </summary>
    [Guid("2CCAD238-90DD-4F2C-B6D2-D934567083C7"), TypeLibType((short) 0x1040), ComImport]
    public interface ITestPreferencesEthernet : ITestPreferences
    {
        /// <summary>
        /// Declaration order fixes the vtable slots, so these members have to stay in the base's
        /// order.
        /// </summary>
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
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
    }
}
