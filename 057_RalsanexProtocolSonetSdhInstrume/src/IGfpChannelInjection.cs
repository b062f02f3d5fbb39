namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BBA82E14-BE24-5070-946C-510B2EBF0957"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IGfpChannelInjection : IBaseObject
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        bool ManualErrorGenerationStatus { [global::System.Runtime.InteropServices.DispIdAttribute(25)] get; [global::System.Runtime.InteropServices.DispIdAttribute(25)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        bool AutomatedErrorGenerationStatus { [global::System.Runtime.InteropServices.DispIdAttribute(26)] get; [global::System.Runtime.InteropServices.DispIdAttribute(26)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        bool AutomatedErrorContinuousModeStatus { [global::System.Runtime.InteropServices.DispIdAttribute(27)] get; [global::System.Runtime.InteropServices.DispIdAttribute(27)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        int AmountOfManualErrors { [global::System.Runtime.InteropServices.DispIdAttribute(28)] get; [global::System.Runtime.InteropServices.DispIdAttribute(28)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        double AutomatedErrorRate { [global::System.Runtime.InteropServices.DispIdAttribute(29)] get; [global::System.Runtime.InteropServices.DispIdAttribute(29)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([global::System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorGenerationMode);
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpChannelErrorTypeTx GetErrorType([global::System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorGenerationMode);
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        void SetErrorType([global::System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorGenerationMode, [global::System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpChannelErrorTypeTx errorType);
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComGfpChannelCmfUpiList GetAvailableChannelCmfUpis();
        bool ManagementFrameStatus { [global::System.Runtime.InteropServices.DispIdAttribute(34)] get; [global::System.Runtime.InteropServices.DispIdAttribute(34)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpChannelCmfUpi ManagementFrameUpiValue { [global::System.Runtime.InteropServices.DispIdAttribute(35)] get; [global::System.Runtime.InteropServices.DispIdAttribute(35)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        int ManagementFrameUserDefinedUpiValue { [global::System.Runtime.InteropServices.DispIdAttribute(36)] get; [global::System.Runtime.InteropServices.DispIdAttribute(36)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        int ManagementFrameInterval { [global::System.Runtime.InteropServices.DispIdAttribute(37)] get; [global::System.Runtime.InteropServices.DispIdAttribute(37)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
    }
}
