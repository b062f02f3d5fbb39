namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C23160F8-0FA2-5FFA-89EC-B744A992498D"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IHopStatisticRx : IBasePathStatisticRx
    {
        [DispId(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [DispId(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([In()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType AlarmType);
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComError GetError([In()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType errorType);
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat { [DispId(27)] get; }
        string Trace { [DispId(28)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        bool TraceValidityStatus { [DispId(29)] get; }
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel { [DispId(30)] get; }
    }
}
