namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Ralsanex.Kernos.Instrument;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [GuidAttribute("3106FB79-E08C-4E22-823C-53B2E9D0053A")]
    [ComVisibleAttribute(true)]
    public interface ComE4Injection {
        
        [DispIdAttribute(25)]
        void SendManualError();
        
        bool AlarmGenerationStatus
        {
            [DispIdAttribute(26)] [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [DispIdAttribute(26)] [param: InAttribute()] [param: MarshalAs(UnmanagedType.VariantBool)] set;
        }
        
        
        bool AutomatedErrorGenerationStatus
        {
            [DispIdAttribute(27)] [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [DispIdAttribute(27)] [param: InAttribute()] [param: MarshalAs(UnmanagedType.VariantBool)] set;
        }
        
        
        bool AutomatedErrorContinuousModeStatus
        {
            [DispIdAttribute(28)] [return: MarshalAs(UnmanagedType.VariantBool)] get;
            [DispIdAttribute(28)] [param: InAttribute()] [param: MarshalAs(UnmanagedType.VariantBool)] set;
        }
        
        
        int AmountOfManualErrors
        {
            [DispIdAttribute(29)] [return: MarshalAs(UnmanagedType.I4)] get;
            [DispIdAttribute(29)] [param: InAttribute()] [param: MarshalAs(UnmanagedType.I4)] set;
        }
        
        
        double AutomatedErrorRate
        {
            [DispIdAttribute(30)] [return: MarshalAs(UnmanagedType.R8)] get;
            [DispIdAttribute(30)] [param: InAttribute()] [param: MarshalAs(UnmanagedType.R8)] set;
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [ComVisibleAttribute(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [GuidAttribute("B9588F54-F703-44B2-B8E5-3DCE4616BFF1")]
    public interface IE4Injection : IBaseInjection {
        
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
        
        EE4AlarmType AlarmType
        {
            [DispIdAttribute(54)] get;
            [DispIdAttribute(54)] [param: InAttribute()] set;
        }
        
        
        int SpareBitG751
        {
            [DispIdAttribute(55)] get;
            [DispIdAttribute(55)] [param: InAttribute()] set;
        }
        
        
        int SpareBitG751Mask
        {
            [DispIdAttribute(56)] get;
        }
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
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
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
        
        public virtual extern int SpareBitG751
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(27)] get;
        }
        
        public virtual extern int SpareBitG751Mask
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(28)] get;
        }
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
        
        ETerminationMode TerminationMode
        {
            [DispIdAttribute(52)] get;
            [DispIdAttribute(52)] [param: InAttribute()] set;
        }
        
        
        ELineCoding LineCoding
        {
            [DispIdAttribute(53)] get;
            [DispIdAttribute(53)] [param: InAttribute()] set;
        }
        
    }
    
    [ComImportAttribute()]
    [GuidAttribute("82A30F5F-CAE8-4233-9468-40132C786208")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex" +
        ".Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorConfigurationRxEve" +
        "nts\0\0")]
    public class ComElectricalConnectorConfigurationRxClass : IElectricalConnectorConfigurationRx, ComElectricalConnectorConfigurationRx, IBaseObjectEvents_Event, IElectricalConnectorConfigurationRxEvents_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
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
        
        public virtual extern ETerminationMode TerminationMode
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(52)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(52)] [param: InAttribute()] set;
        }
        
        
        public virtual extern ELineCoding LineCoding
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(53)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(53)] [param: InAttribute()] set;
        }
        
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
        
        ELbo Lbo
        {
            [DispIdAttribute(52)] get;
            [DispIdAttribute(52)] [param: InAttribute()] set;
        }
        
        
        ELineCoding LineCoding
        {
            [DispIdAttribute(53)] get;
            [DispIdAttribute(53)] [param: InAttribute()] set;
        }
        
    }
    
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex" +
        ".Protocol.SonetSdh.Instrument8100.Interop.IElectricalConnectorConfigurationTxEve" +
        "nts\0\0")]
    [GuidAttribute("D390D258-6293-4E49-8A25-2BFCC3BBDED7")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ComElectricalConnectorConfigurationTxClass : IElectricalConnectorConfigurationTx, ComElectricalConnectorConfigurationTx, IBaseObjectEvents_Event, IElectricalConnectorConfigurationTxEvents_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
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
        
        public virtual extern ELbo Lbo
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(52)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(52)] [param: InAttribute()] set;
        }
        
        
        public virtual extern ELineCoding LineCoding
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(53)] get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)] [DispIdAttribute(53)] [param: InAttribute()] set;
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("InteropClassGenerator", "1.0.0.0")]
    [GuidAttribute("F988E366-4728-4738-8C33-EEE87DA69B30")]
    [ComVisibleAttribute(true)]
    [TypeLibTypeAttribute(((short)(2)))]
    public interface IElectricalConnectorConfigurationTxEvents_Event {
    }
}
