namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2BE01FBF-40FC-5010-8C46-470713EC187A"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IE4ConfigurationRx : IBaseConfiguration
    {
        [System.Runtime.InteropServices.DispId(1)]
        new EObjectState GetObjectState();
        [System.Runtime.InteropServices.DispId(2)]
        new EObjectState GetMemberState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [System.Runtime.InteropServices.DispId(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ComFramingList GetAvailableFramings();
        EE4Framing Framing { [System.Runtime.InteropServices.DispId(51)] get; [System.Runtime.InteropServices.DispId(51)] [param: System.Runtime.InteropServices.In] set; }
    }
}
