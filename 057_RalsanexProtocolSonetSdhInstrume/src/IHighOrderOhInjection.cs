namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4BCD8F8C-E054-5CD7-B74E-62DBCF47BE3A"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IHighOrderOhInjection : IBasePathOhInjection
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
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        int GetOhByte([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathOhByte ohByte);
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void SetOhByte([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathOhByte ohByte, [System.Runtime.InteropServices.InAttribute()] int ohByteValue);
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        void RestoreDefaultOhBytes();
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPathSignalLabelList GetAvailablePathSignalLabels();
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel { [System.Runtime.InteropServices.DispIdAttribute(29) ] get; [System.Runtime.InteropServices.DispIdAttribute(29) ] set; }
    }
}
