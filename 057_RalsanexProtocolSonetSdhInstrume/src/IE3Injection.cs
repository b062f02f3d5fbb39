namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8863F1D9-79D1-5EDA-8EF9-43BE974ED919"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IE3Injection : IBaseInjection
    {
        [System.Runtime.InteropServices.DispId(1)]
        new EObjectState GetObjectState();
        [System.Runtime.InteropServices.DispId(2)]
        new EObjectState GetMemberState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [System.Runtime.InteropServices.DispId(25)]
        new void SendManualError();
        new bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] get; [System.Runtime.InteropServices.DispId(26)] [param: System.Runtime.InteropServices.In] set; }
        new bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] get; [System.Runtime.InteropServices.DispId(27)] [param: System.Runtime.InteropServices.In] set; }
        new bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] get; [System.Runtime.InteropServices.DispId(28)] [param: System.Runtime.InteropServices.In] set; }
        new int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] get; [System.Runtime.InteropServices.DispId(29)] [param: System.Runtime.InteropServices.In] set; }
        new double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] get; [System.Runtime.InteropServices.DispId(30)] [param: System.Runtime.InteropServices.In] set; }
        [System.Runtime.InteropServices.DispId(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ComAlarmTypeList GetAvailableAlarmTypes();
        [System.Runtime.InteropServices.DispId(51)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ComErrorTypeList GetAvailableErrorTypes([System.Runtime.InteropServices.In] EErrorGenerationMode errorInjectionMode);
        [System.Runtime.InteropServices.DispId(52)]
        EE3ErrorType GetErrorType([System.Runtime.InteropServices.In] EErrorGenerationMode errorInjectionMode);
        [System.Runtime.InteropServices.DispId(53)]
        void SetErrorType([System.Runtime.InteropServices.In] EErrorGenerationMode errorInjectionMode, [System.Runtime.InteropServices.In] EE3ErrorType errorType);
        EE3AlarmType AlarmType { [System.Runtime.InteropServices.DispId(54)] get; [System.Runtime.InteropServices.DispId(54)] [param: System.Runtime.InteropServices.In] set; }
        int SpareBitG751 { [System.Runtime.InteropServices.DispId(55)] get; [System.Runtime.InteropServices.DispId(55)] [param: System.Runtime.InteropServices.In] set; }
        int SpareBitG751Mask { [System.Runtime.InteropServices.DispId(56)] get; }
    }
}
