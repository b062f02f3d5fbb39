namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("29C2F287-CC3D-5CDB-9BB5-2BCF2FE526E0"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IE2ConfigurationRx : IBaseConfiguration
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(0x32)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComFramingList GetAvailableFramings();
        EE2Framing Framing { [DispId(0x33)] get; [DispId(0x33)] [param: In] set; }
    }
}
