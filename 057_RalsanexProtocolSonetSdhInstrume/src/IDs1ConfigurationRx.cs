namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("471CB6F9-33D7-525D-AC35-E99D83E22F69"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IDs1ConfigurationRx : IBaseConfiguration
    {
        [DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [DispIdAttribute(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComFramingList GetAvailableFramings();
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1Framing Framing { [DispIdAttribute(51)] get; [DispIdAttribute(51)] [param: In] set; }
    }
}
