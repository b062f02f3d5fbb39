namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9C29D60B-4EF2-5572-A4F8-D2A529F1674E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IGfpInjection : IBaseInjection
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(25)]
        new void SendManualError();
        [DispId(26)]
        new bool AlarmGenerationStatus { get; [param: In] set; }
        [DispId(27)]
        new bool AutomatedErrorGenerationStatus { get; [param: In] set; }
        [DispId(28)]
        new bool AutomatedErrorContinuousModeStatus { get; [param: In] set; }
        [DispId(29)]
        new int AmountOfManualErrors { get; [param: In] set; }
        [DispId(30)]
        new double AutomatedErrorRate { get; [param: In] set; }
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmTypeList GetAvailableAlarmTypes();
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorGenerationMode);
        [DispId(52)]
        EGfpErrorTypeTx GetErrorType([In] EErrorGenerationMode errorGenerationMode);
        [DispId(53)]
        void SetErrorType([In] EErrorGenerationMode errorGenerationMode, [In] EGfpErrorTypeTx errorType);
        [DispId(54)]
        EGfpAlarmTypeTx AlarmType { get; [param: In] set; }
        [DispId(55)]
        EGfpReservedPli ReservedPliType { get; [param: In] set; }
        [DispId(56)]
        void SendReservedPli();
    }
}
