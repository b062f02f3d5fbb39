namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("CFFE4B11-56B5-5F16-BC9B-AB8CB6C3AED3"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITu3OhInjection : IBasePathOhInjection
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        new ComMemberList GetAvailableMembers();
        [DispId(0x19)]
        int GetOhByte([In] EPathOhByte ohByte);
        [DispId(0x1a)]
        void SetOhByte([In] EPathOhByte ohByte, [In] int ohByteValue);
        [DispId(0x1b)]
        void RestoreDefaultOhBytes();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1c)]
        ComPathSignalLabelList GetAvailablePathSignalLabels();
        [DispId(0x1d)]
        EPathSignalLabelSdh PathSignalLabel { [DispId(0x1d)] get; [param: In] [DispId(0x1d)] set; }
    }
}
