namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2202E67B-92BD-51EB-9228-FFCA47C25BAC"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IPatternConfigurationRx : IBaseConfiguration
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
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComPatternList GetAvailablePatterns();
        EPattern Pattern { [DispId(0x33)] get; [DispId(0x33)] [param: In] set; }
        bool InvertedPatternStatus { [DispId(0x34)] get; [DispId(0x34)] [param: In] set; }
        bool ReceiveLiveStatus { [DispId(0x35)] get; [DispId(0x35)] [param: In] set; }
        int CurrentUserPatternIndex { [DispId(0x36)] get; [DispId(0x36)] [param: In] set; }
    }
}
