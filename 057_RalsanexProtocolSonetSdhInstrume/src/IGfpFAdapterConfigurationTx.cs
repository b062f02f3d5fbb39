namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C829ABBE-93E6-55EF-98A2-FB771BC39D99"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IGfpFAdapterConfigurationTx : IBaseConfiguration
    {
        [DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [DispIdAttribute(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([InAttribute()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        int InternalPacketSize { [DispIdAttribute(50)] get; [DispIdAttribute(50)] [param: InAttribute()] set; }
    }
}
