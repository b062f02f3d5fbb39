namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E5F29BA4-C04D-5227-9CFF-53854C44C234"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOpticalConnectorConfigurationTx : IBaseConfiguration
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
        ComLaserWavelengthList GetAvailableLaserWavelengths();
        ELaserWavelength LaserWavelength { [DispId(0x33)] get; [DispId(0x33)] [param: In] set; }
        bool LaserStatus { [DispId(0x34)] get; [DispId(0x34)] [param: In] set; }
    }
}
