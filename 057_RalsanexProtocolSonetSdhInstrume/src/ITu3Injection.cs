namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("561DD483-0A9F-5E33-B484-A6880E3C5297"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITu3Injection : IBasePathInjection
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
        new void SendManualError();
        new bool AlarmGenerationStatus { [DispId(0x1a)] get; [DispId(0x1a)] [param: In] set; }
        new bool AutomatedErrorGenerationStatus { [DispId(0x1b)] get; [DispId(0x1b)] [param: In] set; }
        new bool AutomatedErrorContinuousModeStatus { [DispId(0x1c)] get; [DispId(0x1c)] [param: In] set; }
        new int AmountOfManualErrors { [DispId(0x1d)] get; [DispId(0x1d)] [param: In] set; }
        new double AutomatedErrorRate { [DispId(30)] get; [DispId(30)] [param: In] set; }
        [DispId(0x32)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmTypeList GetAvailableAlarmTypes();
        [DispId(0x33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        [DispId(0x34)]
        EPathErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        [DispId(0x35)]
        void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EPathErrorType errorType);
        EPathAlarmType AlarmType { [DispId(0x36)] get; [DispId(0x36)] [param: In] set; }
        ETraceFormat TraceFormat { [DispId(0x37)] get; [DispId(0x37)] [param: In] set; }
        [DispId(0x3b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComTraceFormatList GetAvailableTraceFormats();
        [DispId(0x39)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTrace([In] ETraceFormat TraceFormat);
        [DispId(0x38)]
        void SetTrace([In] ETraceFormat TraceFormat, [In, MarshalAs(UnmanagedType.BStr)] string strExpectedTrace);
        bool TraceStatus { [DispId(0x3a)] get; [DispId(0x3a)] [param: In] set; }
    }
}
