namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("29517231-ADCD-5925-8B5C-0A8C7162C421"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IPatternInjection : IBaseInjection
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        new void SendManualError();
        new bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispIdAttribute(26)] get; [System.Runtime.InteropServices.DispIdAttribute(26)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        new bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispIdAttribute(27)] get; [System.Runtime.InteropServices.DispIdAttribute(27)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        new bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispIdAttribute(28)] get; [System.Runtime.InteropServices.DispIdAttribute(28)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        new int AmountOfManualErrors { [System.Runtime.InteropServices.DispIdAttribute(29)] get; [System.Runtime.InteropServices.DispIdAttribute(29)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        new double AutomatedErrorRate { [System.Runtime.InteropServices.DispIdAttribute(30)] get; [System.Runtime.InteropServices.DispIdAttribute(30)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes();
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPatternErrorType GetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        void SetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPatternErrorType errorType);
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPatternAlarmType AlarmType { [System.Runtime.InteropServices.DispIdAttribute(54)] get; [System.Runtime.InteropServices.DispIdAttribute(54)] [param: System.Runtime.InteropServices.InAttribute()] set; }
    }
}
