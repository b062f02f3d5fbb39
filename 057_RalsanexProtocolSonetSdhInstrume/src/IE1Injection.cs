namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("ABD66382-B3C9-558A-81D4-7045BD6DF651"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IE1Injection : IBaseInjection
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
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmTypeList GetAvailableAlarmTypes();
        [DispId(0x33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        [DispId(0x34)]
        EE1ErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        [DispId(0x35)]
        void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EE1ErrorType errorType);
        EE1AlarmType AlarmType { [DispId(0x36)] get; [DispId(0x36)] [param: In] set; }
        int SpareBitSi0 { [DispId(0x37)] get; [DispId(0x37)] [param: In] set; }
        int SpareBitSi1 { [DispId(0x38)] get; [DispId(0x38)] [param: In] set; }
        int SpareBitSa4 { [DispId(0x39)] get; [DispId(0x39)] [param: In] set; }
        int SpareBitSa5 { [DispId(0x3a)] get; [DispId(0x3a)] [param: In] set; }
        int SpareBitSa6 { [DispId(0x3b)] get; [DispId(0x3b)] [param: In] set; }
        int SpareBitSa7 { [DispId(60)] get; [DispId(60)] [param: In] set; }
        int SpareBitSa8 { [DispId(0x3d)] get; [DispId(0x3d)] [param: In] set; }
        int SpareBitTs16 { [DispId(0x3e)] get; [DispId(0x3e)] [param: In] set; }
        int SpareBitSi0Mask { [DispId(0x3f)] get; }
        int SpareBitSi1Mask { [DispId(0x40)] get; }
        int SpareBitSa4Mask { [DispId(0x41)] get; }
        int SpareBitSa5Mask { [DispId(0x42)] get; }
        int SpareBitSa6Mask { [DispId(0x43)] get; }
        int SpareBitSa7Mask { [DispId(0x44)] get; }
        int SpareBitSa8Mask { [DispId(0x45)] get; }
        int SpareBitTs16Mask { [DispId(70)] get; }
    }
}
