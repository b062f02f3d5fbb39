namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("EE3326B6-E792-5567-A094-B5B44B1E38EF"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IGfpChannelConfigurationRx : IBaseConfiguration
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        int Cid { [global::System.Runtime.InteropServices.DispIdAttribute(50)] get; [global::System.Runtime.InteropServices.DispIdAttribute(50)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        bool ClientDataPfiGenerationStatus { [global::System.Runtime.InteropServices.DispIdAttribute(51)] get; [global::System.Runtime.InteropServices.DispIdAttribute(51)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        bool ClientMgtPfiGenerationStatus { [global::System.Runtime.InteropServices.DispIdAttribute(52)] get; [global::System.Runtime.InteropServices.DispIdAttribute(52)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
    }
}
