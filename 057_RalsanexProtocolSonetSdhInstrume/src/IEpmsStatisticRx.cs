namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7B2051B3-4EDA-5E72-8FE5-893125450969"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IEpmsStatisticRx : IBaseObject
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [System.Runtime.InteropServices.DispIdAttribute(2)]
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
        object Ec { [System.Runtime.InteropServices.DispIdAttribute(25)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] get; }
        int Es { [System.Runtime.InteropServices.DispIdAttribute(26)] get; }
        int Ses { [System.Runtime.InteropServices.DispIdAttribute(27)] get; }
        int Efs { [System.Runtime.InteropServices.DispIdAttribute(28)] get; }
        int As { [System.Runtime.InteropServices.DispIdAttribute(29)] get; }
        int Uas { [System.Runtime.InteropServices.DispIdAttribute(30)] get; }
        double Esr { [System.Runtime.InteropServices.DispIdAttribute(31)] get; }
        double Sesr { [System.Runtime.InteropServices.DispIdAttribute(32)] get; }
        object Bbe { [System.Runtime.InteropServices.DispIdAttribute(33)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] get; }
        double Bber { [System.Runtime.InteropServices.DispIdAttribute(34)] get; }
        int Sep { [System.Runtime.InteropServices.DispIdAttribute(35)] get; }
        double Sepi { [System.Runtime.InteropServices.DispIdAttribute(36)] get; }
        int Dm { [System.Runtime.InteropServices.DispIdAttribute(37)] get; }
    }
}
