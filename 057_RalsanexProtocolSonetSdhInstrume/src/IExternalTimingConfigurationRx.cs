namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BBF4ACFC-107A-5054-A59F-375526C10591"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IExternalTimingConfigurationRx : IBaseConfiguration
    {
        [DispId(1)]
        new EObjectState GetObjectState() ;
        [DispId(2)]
        new EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId) ;
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers() ;
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComFramingList GetAvailableFramings() ;
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComExternalTimingInterfaceTypeList GetAvailableInterfaceTypes() ;
        [DispId(52)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComLineCodingList GetAvailableLineCodings() ;
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComTerminationModeList GetAvailableTerminationModes() ;
        EExternalTimingFraming Framing { [DispId(54)] get; [DispId(54)] [param: In()] set; }
        EExternalTimingInterfaceType InterfaceType { [DispId(55)] get; [DispId(55)] [param: In()] set; }
        ELineCoding LineCoding { [DispId(56)] get; [DispId(56)] [param: In()] set; }
        ETerminationMode TerminationMode { [DispId(57)] get; [DispId(57)] [param: In()] set; }
    }
}
