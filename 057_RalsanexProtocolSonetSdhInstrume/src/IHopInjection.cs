namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0F7AD248-79A9-5B1E-9AE6-7E0F5E4EDCFD"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IHopInjection : IBasePathInjection
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        new void SendManualError();
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        new bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispIdAttribute(26) ] get; [System.Runtime.InteropServices.DispIdAttribute(26) ] set; }
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        new bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispIdAttribute(27) ] get; [System.Runtime.InteropServices.DispIdAttribute(27) ] set; }
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        new bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispIdAttribute(28) ] get; [System.Runtime.InteropServices.DispIdAttribute(28) ] set; }
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        new int AmountOfManualErrors { [System.Runtime.InteropServices.DispIdAttribute(29) ] get; [System.Runtime.InteropServices.DispIdAttribute(29) ] set; }
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        new double AutomatedErrorRate { [System.Runtime.InteropServices.DispIdAttribute(30) ] get; [System.Runtime.InteropServices.DispIdAttribute(30) ] set; }
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes();
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType GetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        void SetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType errorType);
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType AlarmType { [System.Runtime.InteropServices.DispIdAttribute(54) ] get; [System.Runtime.InteropServices.DispIdAttribute(54) ] set; }
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat { [System.Runtime.InteropServices.DispIdAttribute(55) ] get; [System.Runtime.InteropServices.DispIdAttribute(55) ] set; }
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats();
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetTrace([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat);
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        void SetTrace([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strExpectedTrace);
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        bool TraceStatus { [System.Runtime.InteropServices.DispIdAttribute(58) ] get; [System.Runtime.InteropServices.DispIdAttribute(58) ] set; }
    }
}
