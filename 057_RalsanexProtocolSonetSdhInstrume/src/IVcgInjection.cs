namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DDE7C3F3-D093-5DCE-8D7E-407EA873FCED"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVcgInjection : IBaseObject
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        new ComMemberList GetAvailableMembers();
        [DispId(0x19)]
        void RenumberSequenceIndicator();
        [DispId(0x1a)]
        void ApplyNewSequenceIndicator();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1b)]
        ComVcgMemberList GetMembersWithInvalidSequenceIndicators();
    }
}
