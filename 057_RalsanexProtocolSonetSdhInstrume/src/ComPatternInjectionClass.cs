namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// Runtime-callable wrapper for the error and alarm injection coclass. The event source string
    /// names two null-separated interfaces, so handlers can attach to both base and injection
    /// events.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Prot" +
        "ocol.SonetSdh.Instrument8100.Interop.IPatternInjectionEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("499FF61A-7AA7-4734-B53B-BF27ADC12864")]
    public class ComPatternInjectionClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPatternInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternInjectionEvents_Event {
        
        #region IPatternInjection Members
        /// <summary>
        /// DispIds 1 to 5 are shared with the other instrument classes and have to match the native
        /// type library.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Takes no arguments; any count or error type comes from properties already set on the
        /// object, such as AmountOfManualErrors and SetErrorType with a mode, so those should be
        /// set before this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SendManualError();
        
        /// <summary>
        /// Each getter and setter pair below shares one DispId because COM sees the pair as a
        /// single property; changing only one of them breaks the property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_AlarmGenerationStatus();
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_AlarmGenerationStatus([System.Runtime.InteropServices.InAttribute()] bool pAlarmGenerationStatus);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_AutomatedErrorGenerationStatus();
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_AutomatedErrorGenerationStatus([System.Runtime.InteropServices.InAttribute()] bool pAutomatedErrorGenerationStatus);
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_AutomatedErrorContinuousModeStatus();
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_AutomatedErrorContinuousModeStatus([System.Runtime.InteropServices.InAttribute()] bool pAutomatedErrorContinuousModeStatus);
        
        /// <summary>
        /// The count is a plain int and is not range checked on the managed side, so limits are
        /// left to the native object and can be read through GetMemberMinValue and
        /// GetMemberMaxValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_AmountOfManualErrors();
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_AmountOfManualErrors([System.Runtime.InteropServices.InAttribute()] int pAmountOfManualErrors);
        
        /// <summary>
        /// The rate is passed as a double with no managed validation; its unit and allowed range
        /// are defined by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_AutomatedErrorRate();
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_AutomatedErrorRate([System.Runtime.InteropServices.InAttribute()] double pAutomatedErrorRate);
        
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes();
        
        /// <summary>
        /// The available error types depend on the generation mode passed in, so a list read for
        /// one mode does not carry over to another.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// Error type is kept per generation mode: reading it for one mode tells nothing about
        /// another mode.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPatternErrorType GetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// Sets the error type for the given mode only; the mode argument comes first, matching the
        /// native parameter order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPatternErrorType errorType);
        
        /// <summary>
        /// Getter and setter share DispId 54 as one COM property; the value is best picked from
        /// GetAvailableAlarmTypes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPatternAlarmType get_AlarmType();
        
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_AlarmType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPatternAlarmType pAlarmType);
        #endregion
    }
}
