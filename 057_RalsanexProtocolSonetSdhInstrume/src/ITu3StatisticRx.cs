namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B0FC5F3E-EB39-5D7D-B199-C87FCAAAFBD5"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITu3StatisticRx : IBasePathStatisticRx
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
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x19)]
        ComAlarm GetAlarm([In] EPathAlarmType AlarmType);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1a)]
        ComError GetError([In] EPathErrorType errorType);
        [DispId(0x1b)]
        ETraceFormat TraceFormat { [DispId(0x1b)] get; }
        [DispId(0x1c)]
        string Trace { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x1c)] get; }
        [DispId(0x1d)]
        bool TraceValidityStatus { [DispId(0x1d)] get; }
        [DispId(30)]
        EPathSignalLabelSdh PathSignalLabel { [DispId(30)] get; }
    }
}
