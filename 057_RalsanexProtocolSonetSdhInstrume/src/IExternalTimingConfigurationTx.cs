namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B0E85579-9B46-5291-8309-28DD0EB397C6"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IExternalTimingConfigurationTx : IBaseConfiguration
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComExternalTimingClockModeList GetAvailableClockModes();
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComFramingList GetAvailableFramings();
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLineCodingList GetAvailableLineCodings();
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComExternalTimingInterfaceTypeList GetAvailableInterfaceTypes();
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLboList GetAvailableLbos();
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EExternalTimingInterfaceType InterfaceType { [System.Runtime.InteropServices.DispIdAttribute(55)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; [System.Runtime.InteropServices.DispIdAttribute(55)] [param: System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] set; }
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EExternalTimingClockMode ClockMode { [System.Runtime.InteropServices.DispIdAttribute(56)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; [System.Runtime.InteropServices.DispIdAttribute(56)] [param: System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] set; }
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EExternalTimingFraming Framing { [System.Runtime.InteropServices.DispIdAttribute(57)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; [System.Runtime.InteropServices.DispIdAttribute(57)] [param: System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] set; }
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ELineCoding LineCoding { [System.Runtime.InteropServices.DispIdAttribute(58)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; [System.Runtime.InteropServices.DispIdAttribute(58)] [param: System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] set; }
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ELbo Lbo { [System.Runtime.InteropServices.DispIdAttribute(59)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] get; [System.Runtime.InteropServices.DispIdAttribute(59)] [param: System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] set; }
    }
}
