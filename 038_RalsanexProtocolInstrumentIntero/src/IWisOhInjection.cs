/*
 * Declares a dual, dispatchable COM interface whose members run in the unmanaged object. Besides
 * the six common calls at DispIds 1 to 6, callers list available signal labels, read and write
 * single bytes chosen by an EWisOhByte value, and get or set the path signal label.
 */
#pragma warning disable 1591

namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("53B9A97B-BDFC-440E-8A74-D541995D83CA")]
    [TypeLibType(4160)]
    [ComImport]
    public interface IWisOhInjection : IBaseObject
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
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        ComPathSignalLabelList GetAvailableSignalLabels();
        /// <summary>
        /// The byte comes back as a COM int rather than a byte, so the type alone does not limit
        /// values read here or passed to SetOhByte to 0 through 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        int GetOhByte([In] EWisOhByte wisOhByte);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void SetOhByte([In] EWisOhByte wisOhByte, [In] int wisOhByteValue);
        /// <summary>
        /// A property on a ComImport interface takes two consecutive vtable slots, getter then
        /// setter, at its declared place.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        EPathSignalLabel PathSignalLabel { get; set; }
    }
}
