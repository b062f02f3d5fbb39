namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Ralsanex.Kernos.Instrument;
    using Ralsanex.Kernos.Instrument.IcRemote;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [GuidAttribute("3106FB79-E08C-4E22-823C-53B2E9D0053A")]
    [ComVisibleAttribute(true)]
    public interface ComE4Injection {
        
        [DispIdAttribute(25)]
        void SendManualError();
        
        [DispIdAttribute(26)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool get_AlarmGenerationStatus();
        
        [DispIdAttribute(26)]
        [param: InAttribute()]
        [param: MarshalAs(UnmanagedType.VariantBool)]
        void set_AlarmGenerationStatus([MarshalAs(UnmanagedType.VariantBool)] bool pAlarmGenerationStatus);
        
        [DispIdAttribute(27)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool get_AutomatedErrorGenerationStatus();
        
        [DispIdAttribute(27)]
        [param: InAttribute()]
        [param: MarshalAs(UnmanagedType.VariantBool)]
        void set_AutomatedErrorGenerationStatus([MarshalAs(UnmanagedType.VariantBool)] bool pAutomatedErrorGenerationStatus);
        
        [DispIdAttribute(28)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool get_AutomatedErrorContinuousModeStatus();
        
        [DispIdAttribute(28)]
        [param: InAttribute()]
        [param: MarshalAs(UnmanagedType.VariantBool)]
        void set_AutomatedErrorContinuousModeStatus([MarshalAs(UnmanagedType.VariantBool)] bool pAutomatedErrorContinuousModeStatus);
        
        [DispIdAttribute(29)]
        [return: MarshalAs(UnmanagedType.I4)]
        int get_AmountOfManualErrors();
        
        [DispIdAttribute(29)]
        [param: InAttribute()]
        [param: MarshalAs(UnmanagedType.I4)]
        void set_AmountOfManualErrors([MarshalAs(UnmanagedType.I4)] int pAmountOfManualErrors);
        
        [DispIdAttribute(30)]
        [return: MarshalAs(UnmanagedType.R8)]
        double get_AutomatedErrorRate();
        
        [DispIdAttribute(30)]
        [param: InAttribute()]
        [param: MarshalAs(UnmanagedType.R8)]
        void set_AutomatedErrorRate([MarshalAs(UnmanagedType.R8)] double pAutomatedErrorRate);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [ComVisibleAttribute(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [GuidAttribute("B9588F54-F703-44B2-B8E5-3DCE4616BFF1")]
    public interface IE4Injection : IBaseObject {
        
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmTypeList GetAvailableAlarmTypes();
        
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComErrorTypeList GetAvailableErrorTypes([InAttribute()] EErrorGenerationMode errorInjectionMode);
        
        [DispIdAttribute(52)]
        EE4ErrorType GetErrorType([InAttribute()] EErrorGenerationMode errorInjectionMode);
        
        [DispIdAttribute(53)]
        void SetErrorType([InAttribute()] EErrorGenerationMode errorInjectionMode, [InAttribute()] EE4ErrorType errorType);
        
        [DispIdAttribute(54)]
        EE4AlarmType get_AlarmType();
        
        [DispIdAttribute(54)]
        [param: InAttribute()]
        void set_AlarmType([InAttribute()] EE4AlarmType pAlarmType);
        
        [DispIdAttribute(55)]
        int get_SpareBitG751();
        
        [DispIdAttribute(55)]
        [param: InAttribute()]
        void set_SpareBitG751([InAttribute()] int pSpareBitG751);
        
        [DispIdAttribute(56)]
        int get_SpareBitG751Mask();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [GuidAttribute("F72CEE74-DF26-4794-B22B-3C21CB7EA90D")]
    [ComVisibleAttribute(true)]
    [TypeLibTypeAttribute(((short)(2)))]
    public interface IE4InjectionEvents_Event {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [GuidAttribute("FD4EFF2C-3476-420A-92A4-927C61BEE7E6")]
    [ComVisibleAttribute(true)]
    public interface ComE4StatisticRx {
        
        [DispIdAttribute(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([InAttribute()] EE4AlarmType AlarmType);
        
        [DispIdAttribute(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComError GetError([InAttribute()] EE4ErrorType errorType);
    }
    
    [ComImportAttribute()]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("92662E93-4601-4068-A394-250AEFC950FB")]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex" +
        ".Protocol.SonetSdh.Instrument8100.Interop.IE4StatisticRxEvents\0\0")]
    public class ComE4StatisticRxClass : IE4StatisticRx, ComE4StatisticRx, IBaseObjectEvents_Event, IE4StatisticRxEvents_Event {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([InAttribute()] EE4AlarmType AlarmType);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComError GetError([InAttribute()] EE4ErrorType errorType);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(27)]
        public virtual extern int get_SpareBitG751();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(28)]
        public virtual extern int get_SpareBitG751Mask();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [ComVisibleAttribute(true)]
    [GuidAttribute("C7E0DFB9-1F77-4BAF-A7E0-E14EA982D064")]
    [TypeLibTypeAttribute(((short)(2)))]
    public interface IE4StatisticRxEvents_Event {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [GuidAttribute("E679C210-5FFC-4286-B139-8ED272E610FB")]
    [ComVisibleAttribute(true)]
    public interface ComElectricalConnectorConfigurationRx {
        
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComTerminationModeList GetAvailableTerminationModes();
        
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComLineCodingList GetAvailableLineCodings();
        
        [DispIdAttribute(52)]
        ETerminationMode get_TerminationMode();
        
        [DispIdAttribute(52)]
        [param: InAttribute()]
        void set_TerminationMode([InAttribute()] ETerminationMode pTerminationMode);
        
        [DispIdAttribute(53)]
        ELineCoding get_LineCoding();
        
        [DispIdAttribute(53)]
        [param: InAttribute()]
        void set_LineCoding([InAttribute()] ELineCoding pLineCoding);
    }
    
    [ComImportAttribute()]
    [GuidAttribute("82A30F5F-CAE8-4233-9468-40132C786208")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex" +
        ".Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorConfigurationRxEve" +
        "nts\0\0")]
    public class ComElectricalConnectorConfigurationRxClass : IElectricalConnectorConfigurationRx, ComElectricalConnectorConfigurationRx, IBaseObjectEvents_Event, IElectricalConnectorConfigurationRxEvents_Event {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTerminationModeList GetAvailableTerminationModes();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComLineCodingList GetAvailableLineCodings();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(52)]
        public virtual extern ETerminationMode get_TerminationMode();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(52)]
        public virtual extern void set_TerminationMode([InAttribute()] ETerminationMode pTerminationMode);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(53)]
        public virtual extern ELineCoding get_LineCoding();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(53)]
        public virtual extern void set_LineCoding([InAttribute()] ELineCoding pLineCoding);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [GuidAttribute("3A9B15BC-1194-4B39-9DA6-3E966F3E1842")]
    [ComVisibleAttribute(true)]
    [TypeLibTypeAttribute(((short)(2)))]
    public interface IElectricalConnectorConfigurationRxEvents_Event {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [GuidAttribute("7473EF34-ED77-434C-AB87-4E6D9C37819C")]
    [ComVisibleAttribute(true)]
    public interface ComElectricalConnectorConfigurationTx {
        
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComLboList GetAvailableLbos();
        
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComLineCodingList GetAvailableLineCodings();
        
        [DispIdAttribute(52)]
        ELbo get_Lbo();
        
        [DispIdAttribute(52)]
        [param: InAttribute()]
        void set_Lbo([InAttribute()] ELbo pLbo);
        
        [DispIdAttribute(53)]
        ELineCoding get_LineCoding();
        
        [DispIdAttribute(53)]
        [param: InAttribute()]
        void set_LineCoding([InAttribute()] ELineCoding pLineCoding);
    }
    
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex" +
        ".Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorConfigurationTxEve" +
        "nts\0\0")]
    [GuidAttribute("D390D258-6293-4E49-8A25-2BFCC3BBDED7")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ComElectricalConnectorConfigurationTxClass : IElectricalConnectorConfigurationTx, ComElectricalConnectorConfigurationTx, IBaseObjectEvents_Event, IElectricalConnectorConfigurationTxEvents_Event {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComLboList GetAvailableLbos();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComLineCodingList GetAvailableLineCodings();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(52)]
        public virtual extern ELbo get_Lbo();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(52)]
        public virtual extern void set_Lbo([InAttribute()] ELbo pLbo);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(53)]
        public virtual extern ELineCoding get_LineCoding();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        [DispIdAttribute(53)]
        public virtual extern void set_LineCoding([InAttribute()] ELineCoding pLineCoding);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [GuidAttribute("F988E366-4728-4738-8C33-EEE87DA69B30")]
    [ComVisibleAttribute(true)]
    [TypeLibTypeAttribute(((short)(2)))]
    public interface IElectricalConnectorConfigurationTxEvents_Event {
    }
}
