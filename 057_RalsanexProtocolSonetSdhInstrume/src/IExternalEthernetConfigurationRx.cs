namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("FFCB3F9E-F83F-514E-A779-142AE3688EFD"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IExternalEthernetConfigurationRx : IBaseConfiguration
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
        ComExternalEthernetSignalInterfaceList GetAvailableSignalInterfaces() ;
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComExternalEthernetSignalRateList GetAvailableSignalRates() ;
        EExternalEthernetSignalInterface SignalInterface { [DispId(52)] get; [DispId(52)] [param: In()] set; }
        EExternalEthernetSignalRate SignalRate { [DispId(53)] get; [DispId(53)] [param: In()] set; }
    }
}
