namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BFEEB2E4-D1CE-5A68-9C9D-9385C49A8B35"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IDs3Injection : IBaseInjection
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(0x19)]
        new void SendManualError();
        new bool AlarmGenerationStatus { get; [param: In] set; }
        new bool AutomatedErrorGenerationStatus { get; [param: In] set; }
        new bool AutomatedErrorContinuousModeStatus { get; [param: In] set; }
        new int AmountOfManualErrors { get; [param: In] set; }
        new double AutomatedErrorRate { get; [param: In] set; }
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(50)]
        ComAlarmTypeList GetAvailableAlarmTypes();
        [DispId(0x33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        [DispId(0x34)]
        EDs3ErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        [DispId(0x35)]
        void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EDs3ErrorType errorType);
        EDs3AlarmType AlarmType { get; [param: In] set; }
    }
}
