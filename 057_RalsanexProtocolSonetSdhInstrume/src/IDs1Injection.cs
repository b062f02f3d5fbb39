namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("067AB975-846C-514C-A15C-7848C0253141"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IDs1Injection : IBaseInjection
    {
        [DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [DispIdAttribute(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        [DispIdAttribute(25)]
        new void SendManualError();
        new bool AlarmGenerationStatus { [DispIdAttribute(26)] get; [DispIdAttribute(26)] [param: In] set; }
        new bool AutomatedErrorGenerationStatus { [DispIdAttribute(27)] get; [DispIdAttribute(27)] [param: In] set; }
        new bool AutomatedErrorContinuousModeStatus { [DispIdAttribute(28)] get; [DispIdAttribute(28)] [param: In] set; }
        new int AmountOfManualErrors { [DispIdAttribute(29)] get; [DispIdAttribute(29)] [param: In] set; }
        new double AutomatedErrorRate { [DispIdAttribute(30)] get; [DispIdAttribute(30)] [param: In] set; }
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes();
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        [DispIdAttribute(52)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1ErrorType GetErrorType([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        [DispIdAttribute(53)]
        void SetErrorType([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, [In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1ErrorType errorType);
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1AlarmType AlarmType { [DispIdAttribute(54)] get; [DispIdAttribute(54)] [param: In] set; }
    }
}
