namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2414E4F1-5920-5F31-825E-3B1CC7D5BDA7"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVcgInjectionRx : IBaseObject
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
        [DispId(0x19)]
        void RenumberExpectedSequenceIndicator();
        [DispId(0x1a)]
        void ApplyNewExpectedSequenceIndicator();
        [DispId(0x1b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComVcgMemberList GetMembersWithInvalidExpectedSequenceIndicators();
        [DispId(0x1c)]
        void SynchronizeExpectedWithAcceptedSequenceIndicators();
        int LoaThreshold { get; [param: In] set; }
        string ManualDiffDelayReferenceMember { get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        bool AutomaticDiffDelayReferenceMemberStatus { get; [param: In] set; }
    }
}
