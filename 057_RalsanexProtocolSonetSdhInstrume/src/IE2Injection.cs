namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("129AEA9B-FDE4-55F8-8AE0-D5C249547B76"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IE2Injection : IBaseInjection
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new EObjectState GetObjectState();
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        new object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        new object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        new void SendManualError();
        new bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispIdAttribute(26)] get; [System.Runtime.InteropServices.DispIdAttribute(26)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        new bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispIdAttribute(27)] get; [System.Runtime.InteropServices.DispIdAttribute(27)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        new bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispIdAttribute(28)] get; [System.Runtime.InteropServices.DispIdAttribute(28)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        new int AmountOfManualErrors { [System.Runtime.InteropServices.DispIdAttribute(29)] get; [System.Runtime.InteropServices.DispIdAttribute(29)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        new double AutomatedErrorRate { [System.Runtime.InteropServices.DispIdAttribute(30)] get; [System.Runtime.InteropServices.DispIdAttribute(30)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE2ErrorType GetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        void SetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE2ErrorType errorType);
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE2AlarmType AlarmType { [System.Runtime.InteropServices.DispIdAttribute(54)] get; [System.Runtime.InteropServices.DispIdAttribute(54)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        int SpareBitG742 { [System.Runtime.InteropServices.DispIdAttribute(55)] get; [System.Runtime.InteropServices.DispIdAttribute(55)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        int SpareBitG742Mask { [System.Runtime.InteropServices.DispIdAttribute(56)] get; }
    }
}
