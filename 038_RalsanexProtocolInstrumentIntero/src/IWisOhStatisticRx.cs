/*
 * Declares a dual, dispatchable COM interface whose members run in the unmanaged object. It offers
 * the six common calls at DispIds 1 to 6, a read of one byte chosen by an EWisOhByte value, and a
 * path signal label. The label has no setter, so nothing in this interface can write it.
 */
#pragma warning disable 1591

namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("F347E21F-A4D8-4276-BE46-B817D4751546")]
    [TypeLibType(4160)]
    [ComImport]
    public interface IWisOhStatisticRx : IBaseObject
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
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        int GetOhByte([In] EWisOhByte wisOhByte);
        /// <summary>
        /// Get-only, so this interface maps a single vtable slot for the property, unlike the get
        /// and set pair in IWisOhInjection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        EPathSignalLabel PathSignalLabel { get; }
    }
}
