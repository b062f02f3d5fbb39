namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B66AC9E4-B7D5-5AE0-AC40-6052F90D4D6D"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITu3InjectionRx : IBasePathInjectionRx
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
        [DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComPathSignalLabelList GetAvailablePathSignalLabels();
        ETraceFormat ExpectedTraceFormat { [DispId(0x1a)] get; [DispId(0x1a)] [param: In] set; }
        [DispId(0x20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComTraceFormatList GetAvailableTraceFormats();
        [DispId(0x1b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExpectedTrace([In] ETraceFormat TraceFormat);
        [DispId(0x1c)]
        void SetExpectedTrace([In] ETraceFormat TraceFormat, [In, MarshalAs(UnmanagedType.BStr)] string strExpectedTrace);
        bool TimMonitoringStatus { [DispId(0x1d)] get; [DispId(0x1d)] [param: In] set; }
        EPathSignalLabelSdh PathSignalLabel { [DispId(30)] get; [DispId(30)] [param: In] set; }
        bool PlmMonitoringStatus { [DispId(0x1f)] get; [DispId(0x1f)] [param: In] set; }
    }
}
