namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3AC6BCB0-4479-5261-A2EF-551103A4869E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVcgConfigurationTx : IBaseConfiguration
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        new ComMemberList GetAvailableMembers();
        [DispId(50)]
        bool LcasStatus { [DispId(50)] get; [param: In] [DispId(50)] set; }
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x33)]
        ComVcgMemberList GetMembers();
        [DispId(0x34)]
        string GroupTypeAndSize { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x34)] get; }
        [DispId(0x35)]
        EVcgMemberType GroupType { [DispId(0x35)] get; }
        [DispId(0x36)]
        int GroupSize { [DispId(0x36)] get; }
    }
}
